using UnityEngine;

public class Scene2Door : MonoBehaviour
{
    private Rigidbody2D rb;
    public float Speed;
    // Start is called before the first frame update
    void Start()
    {
        rb= GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rises every frame while the static DesApple flag is true; death and win clear it.
        if(FruitsToPlayer.DesApple){
            rb.velocity = new Vector2(rb.velocity.x,Speed);
        }
    }
}
