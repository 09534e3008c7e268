/*
 * Collects a fruit when the player's Body-tagged capsule collider enters its trigger. Each pickup
 * plays a sound, increments a UI counter and destroys the fruit. In scene 1 any fruit counts as a
 * pineapple. In scene 2 an apple restores the player to full scale and sets DesApple, while a
 * banana shrinks the player to half scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class FruitsToPlayer : MonoBehaviour
{
    public Text scoreText;
    public static bool DesApple;
    private MusicPlayer mp;

    void Start()
    {
        mp = GameObject.Find("MusicPlayer").GetComponent<MusicPlayer>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Body") && other.GetType().ToString() == "UnityEngine.CapsuleCollider2D" && SceneChange.SceneNumber == 1)
        {
            mp.PlayFruits();
            UI.FruitsPineapple++;
            Destroy(gameObject);
          
        }
        if (other.gameObject.CompareTag("Body") && other.GetType().ToString() == "UnityEngine.CapsuleCollider2D" && SceneChange.SceneNumber == 2 && gameObject.CompareTag("Apple"))
        {
            mp.PlayFruits();
            // The player object is looked up by the name "Player" on each pickup.
            GameObject.Find("Player").transform.localScale = new Vector3(1f, 1f, 1f);
            UI.FruitsApple++;
            Destroy(gameObject);
            DesApple = true;
            
        }
        if (other.gameObject.CompareTag("Body") && other.GetType().ToString() == "UnityEngine.CapsuleCollider2D" && SceneChange.SceneNumber == 2 && gameObject.CompareTag("Banana"))
        {
            mp.PlayFruits();
            GameObject.Find("Player").transform.localScale = new Vector3(0.5f, 0.5f, 1);
            UI.FruitsBanana++;
            Destroy(gameObject);
        }
    }
}
