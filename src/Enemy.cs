/*
 * Patrols the enemy back and forth between x = -7 and x = 7, using the sprite's flipX as the
 * direction flag. The last started instance is exposed statically for other scripts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Enemy : MonoBehaviour
{
    public static Enemy instance;
    Rigidbody2D rb;
    public SpriteRenderer sr;
    public float speed;
    public Animator Ani;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        instance = this;
    }

    void Update()
    {
        move();
        Ani.SetBool("run",true);
    }

    void move()
    {
        // When flipX is false the enemy moves left; reaching -7 flips it to head right.
        if (sr.flipX == false)
        {
            rb.velocity = new Vector2(-speed, rb.velocity.y);
            if (transform.position.x <= -7)
            {
                sr.flipX = true;
            }
        }

        if (sr.flipX == true)
        {
            rb.velocity = new Vector2(speed, rb.velocity.y);
            if (transform.position.x >= 7)
            {
                sr.flipX = false;
            }
        }

    }
}
