/*
 * Makes a platform fall after something tagged feet touches it. After downDuration seconds the
 * body turns Dynamic so gravity takes it, and 2 seconds later the object is destroyed. Each touch
 * starts its own countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trap2 : MonoBehaviour
{
    private Rigidbody2D rb;

    public float downDuration;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("feet"))
        {
            StartCoroutine(CountdownAndDestroy());
        }
        
    }
    IEnumerator CountdownAndDestroy()
    {
        yield return new WaitForSeconds(downDuration);
        // Switching to Dynamic hands the object to gravity and collisions.
        rb.bodyType = RigidbodyType2D.Dynamic ;
        

        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }


}
