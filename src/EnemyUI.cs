/*
 * Shows the static EnemyHealth.Health each frame as text and as a fill bar against a fixed maximum
 * of 10, and swaps the EnIm images at health thresholds.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyUI : MonoBehaviour
{
    public static EnemyUI instance;
    int maxHealth;
    public Text text;
    public GameObject Image;
    public GameObject EnIm1,EnIm2, EnIm3,EnIm4;
    void Start()
    {
        instance = this;
        maxHealth = 10;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = EnemyHealth.Health.ToString() + "/" + maxHealth.ToString();

        // The float cast avoids integer division, so a health of 5 gives a fill of 0.5.
        Image.GetComponent<Image>().fillAmount = (float)EnemyHealth.Health / maxHealth;

        if (EnemyHealth.Health <= 5)
        {
            EnIm1.SetActive(false);
            EnIm2.SetActive(true);
        }
        // This matches exactly 0 only; negative health skips this swap.
        if(EnemyHealth.Health==0)
        {
             EnIm3.SetActive(false);
            EnIm4.SetActive(true);
        }
    }
}
