/*
 * Throws fruit projectiles from firePoint: left click throws a banana, right click a pineapple and
 * F an apple. Each throw needs that fruit's stock above zero and a passed shared cooldown. A throw
 * spawns the prefab, plays the fruit sound and lowers both the stock and the count shown in the
 * three Texts, which are refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerShooting : MonoBehaviour
{
    
    /// <summary>
    /// The remaining throws. They are static, so Start sets them again on each scene load.
    /// </summary>
    public static int Banana=1;
    public static int Apple = 1;
    public static int Pineapple = 4;
    public static bool Isapple = false;
    public static bool Isbanana = false;
    public static bool Ispineapple = false;
    
    
    
   

    public GameObject bulletBanana;
    public GameObject bulletApple;
    public GameObject bulletPineapple;
    public Transform firePoint; 

    /// <summary>
    /// Shown counts, kept apart from the stock but lowered with it, so the two stay equal from
    /// Start on.
    /// </summary>
    public static int FruitsApple;
    public static int FruitsBanana;
    public static int FruitsPineapple;
    public Text scoreText0;
    public Text scoreText1;
    public Text scoreText2;

    /// <summary>
    /// Seconds between any two throws, with one cooldown shared by all three fruits.
    /// </summary>
    public float fireRate = 0.5f;
    private float nextFireTime = 0f;

    
    private MusicPlayer mp;
    
   

    

    

    void Start()
    {
        
        // Resets the stock and the displayed counts together, so they agree after a reload.
        FruitsPineapple =4;
        FruitsApple = 1;
        FruitsBanana = 1;
        Pineapple = 4;
        Apple = 1;
        Banana = 1;

        mp=GameObject.Find("MusicPlayer").GetComponent<MusicPlayer>();

     
        
        
    }

    // Update is called once per frame
    void Update()
    {
        FruitsText();
        // Branches run in order. When several inputs come in one frame, only the first that passes
        // fires, because it pushes nextFireTime past Time.time when fireRate is above 0.
        if (Input.GetMouseButtonDown(0) && Time.time >= nextFireTime && Banana>0)
        {
            
           
            mp.PlayFruits();
            ShootBanana(); 
            
            
            
            // Time.time is scaled time. With fireRate 0.5, a banana at t = 3.0 sets 3.5, so a
            // right click at 3.2 is ignored.
            nextFireTime = Time.time + fireRate; 
            
        }
        if (Input.GetMouseButtonDown(1) && Time.time >= nextFireTime && Pineapple > 0)
        {
           
           
            mp.PlayFruits();
            ShootPineapple(); 
            
            nextFireTime = Time.time + fireRate; 
            
        }
        if (Input.GetKeyDown(KeyCode.F) && Time.time >= nextFireTime && Apple > 0)
        {
            
           
            mp.PlayFruits();
            ShootApple(); 
            
            nextFireTime = Time.time + fireRate; 
            
        }
    }
    void ShootBanana()
    {
            
        Instantiate(bulletBanana, firePoint.position, firePoint.rotation);
        Banana--; 
        FruitsBanana--;

       

        
    }
    void ShootApple()
    {
            
        Instantiate(bulletApple, firePoint.position, firePoint.rotation);
        Apple--; 
        FruitsApple--;



    }
     void ShootPineapple()
    {
            
        Instantiate(bulletPineapple, firePoint.position, firePoint.rotation);
        Pineapple--; 
        FruitsPineapple--;

        
    }

    private void FruitsText()
    {
        // Text 0 shows pineapples, 1 apples and 2 bananas.
        scoreText0.text = "X"+FruitsPineapple.ToString();
        scoreText1.text = "X"+FruitsApple.ToString();
        scoreText2.text = "X"+FruitsBanana.ToString();
    }
}
