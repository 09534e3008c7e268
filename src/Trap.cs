/*
 * Starts a half-second timer when an object tagged Pinapple enters the trigger. Update counts it
 * in scaled time and clears IsIn once it reaches 0.5 s.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{
    private float intrapTime;
    private bool IsIn;

    // Update is called once per frame
    void Update()
    {
       if(IsIn)
       {
         intrapTime+=Time.deltaTime;
            if(intrapTime >= 0.5)
            {
                intrapTime = 0f;

                IsIn = false;
            }
       }
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Pinapple"))
        {
            IsIn = true;
        }
    }
}
