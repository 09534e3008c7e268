using UnityEngine;

public class pedalmove2 : MonoBehaviour
{
    private Rigidbody2D rb;
    public float Scene1Yspeed;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D >();
    }

    // Update is called once per frame
    void Update()
    {
        // The platform is removed once it rises to this height.
        if(gameObject.transform.position.y >= 0.52){
            Destroy(gameObject);
        }
    }
    private void  OnTriggerEnter2D(Collider2D other)
    {
        // Any trigger contact starts the rise, but only while the apple count is exactly 1.
        if(UI.FruitsApple==1){
            rb.velocity = new Vector2(rb.velocity.x, Scene1Yspeed);
        }
    }
}
