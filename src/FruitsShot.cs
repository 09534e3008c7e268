/*
 * Drives a thrown fruit. On spawn it flies at 8 units per second on a side chosen by the player's
 * flipX, and it spins while its gravity scale isn't 1. Hitting a wall or another fruit makes it
 * fall and moves it to the Water layer. Landing on ground freezes it and turns its collider into a
 * trigger, so the player can walk into it to pick it up. Pickup adds the fruit back to
 * PlayerShooting's counters and destroys it.
 */
using UnityEngine;

public class FruitsShot : MonoBehaviour
{
    public static FruitsShot instance;
    public Rigidbody2D bulletRB;
    public float rotationSpeed = 10f;
    CapsuleCollider2D Cap;
    void Start()
    {
        instance = this;
        Cap = GetComponent<CapsuleCollider2D>();
        bulletRB = GetComponent<Rigidbody2D>();
        // If flipX is true the fruit goes at -8, otherwise at +8; vertical velocity is kept either
        // way.
        if (bulletRB != null && PlayerMove.instance.sr.flipX == true)
        {
            bulletRB.velocity = new Vector2(-8, bulletRB.velocity.y);
        }

        else if (bulletRB != null && PlayerMove.instance.sr.flipX == false)
        {
            bulletRB.velocity = new Vector2(8, bulletRB.velocity.y);
        }

    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Wall")|| other.gameObject.layer == LayerMask.NameToLayer("Fruits"))
        {
            bulletRB.gravityScale = 1;
            gameObject.layer = LayerMask.NameToLayer("Water");
        }

        if(other.gameObject.layer == LayerMask.NameToLayer("ground"))
        {  
            // A static body stops all motion, and the trigger collider lets OnTriggerEnter2D
            // detect the player for pickup.
            bulletRB.bodyType = RigidbodyType2D.Static;
            Cap.isTrigger = true;
        }
    }
    void Update()
    {
        // Only a wall or fruit hit sets gravity scale to 1, so that hit also ends the spin.
        if(bulletRB.gravityScale != 1)
        transform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The type-name check limits pickup to the player's capsule collider and ignores any other
        // collider on the player.
        if (other.gameObject.layer == LayerMask.NameToLayer("Player") && other.GetType().ToString() == "UnityEngine.CapsuleCollider2D")
        {
            if(gameObject.tag == "Banana")
            {
                PlayerShooting.Banana++;
                PlayerShooting.Isbanana = false;
                PlayerShooting.FruitsBanana++;
                Destroy(gameObject);
            }
            if(gameObject.tag == "Apple")
            {
                PlayerShooting.Apple++;
                PlayerShooting.Isapple = false;
                PlayerShooting.FruitsApple++;
                Destroy(gameObject);
            }
            if(gameObject.tag == "Pineapple")
            {
                PlayerShooting.Pineapple++;
                PlayerShooting.Ispineapple = false;
                PlayerShooting.FruitsPineapple++ ;
                Destroy(gameObject);
            }
        }     
    }
}
