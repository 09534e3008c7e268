using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public static int Health;
    public Animator Ani;
    public static bool EnemyDebug;
    public GameObject WINUI;
    public GameObject BOX;
    private MusicPlayer mp;

    void Start()
    {
        // Health is static, so it must be reset here each time the scene loads.
        Health = 10;
        mp = GameObject.Find("MusicPlayer").GetComponent<MusicPlayer>();
    }
    void Update()
    {
        // Zero health keeps the enemy alive but speeds it to 14; one more hit, reaching -1 or
        // below, defeats it.
        if(Health == 0)
        {
            Enemy.instance.speed = 14;
        }
        if(Health <= -1)
        {
            mp.win();
            timeslow1.enemydied = true;
            BOX.SetActive(false);
            // Destroy is deferred to frame end, so the UI line after it still runs.
            Destroy(gameObject);
            EnemyUI.instance.EnIm4.SetActive(false);
        }
    }
}
