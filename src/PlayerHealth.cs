using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    private int Maxhealth;
    /// <summary>
    /// Static, so Damage can be called without an instance. It is reset to 2 in Start.
    /// </summary>
    public static int health ;
    public Text text;
    private Animator Ani;
    // Start is called before the first frame update
    void Start()
    {
        Ani = GetComponent<Animator>();
        Maxhealth = 2;
        health = Maxhealth;
    }

    // Update is called once per frame
    void Update()
    {
       text.text = (health.ToString()+"/"+Maxhealth.ToString());
       // Example: 1 of 2 health gives a fill of 0.5. The cast avoids integer division, which would
       // give 0.
       GetComponent<Image>().fillAmount = (float)health / Maxhealth;
    }


    public static void Damage(int damage)
    {
        // No clamp, so health can go below zero.
        health-=damage;       
        
    }

    
}
