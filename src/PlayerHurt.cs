/*
 * Handles spike damage and the game-over freeze. Touching the player's body costs one health and
 * plays the hurt trigger. It also turns this tilemap's collider off for 2 seconds, so one contact
 * isn't counted again on each frame. Update also watches PlayerHealth.health, and at zero or below
 * it freezes the player, disables the feet collider and raises SceneChange.isdied once through
 * isGameOver.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class PlayerHurt : MonoBehaviour
{
    // Start is called before the first frame update
    private int damage = 1;
    private float invincibleTime;
    private bool IsIn;

    private TilemapCollider2D tilemapCollider;

    private MusicPlayer mp;

    private bool isGameOver ;
    void Start()
    {
        tilemapCollider = GetComponent<TilemapCollider2D>();
        mp=GameObject.Find("MusicPlayer").GetComponent<MusicPlayer>();
        isGameOver = false;
    }

    // Update is called once per frame
     void Update()
    {
        if(IsIn)
        {
            invincibleTime+=Time.deltaTime;
            // invincibleTime adds up scaled time, so while the game is paused (timeScale 0) the
            // countdown stops too.
            if(invincibleTime >= 2f)
            {
                invincibleTime = 0f;
                tilemapCollider.enabled=true;

                IsIn=false;
            }
        }
        // Checks every frame, so the freeze code runs again on each frame while health stays at
        // 0 or below.
        if (PlayerHealth.health <= 0)
        {
            PlayerMove.instance.ispause = true;
            PlayerMove.instance.Ani.SetTrigger("Health");
            PlayerMove.instance.rb.bodyType = RigidbodyType2D.Static;
            GameObject.Find("feet").GetComponent<BoxCollider2D>().enabled=false;
            // With ISscene1 false, SceneChange reloads scene 2 rather than scene 1 after the
            // death.
            PlayerMove.ISscene1 = false;
            if (!isGameOver)
            {
                isGameOver = true;
                SceneChange.isdied = true;
               
               
            }
            FruitsToPlayer.DesApple = false;
        }
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Body"))
        {
            PlayerHealth.Damage(damage);
            PlayerMove.instance.Ani.SetTrigger("isSpikes");

            IsIn =true;
            tilemapCollider.enabled =false ;
        }
    }

}
