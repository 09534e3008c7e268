/*
 * Teleports the player to a door's destination once per contact. Trigger entry stores the door,
 * and Update moves the player 0.7 units below the rushdoor destination. It then sets isrush so the
 * move doesn't repeat every frame, and touching ground clears isrush for the next door.
 */
using UnityEngine;

public class PlayerDoor : MonoBehaviour
{

    private GameObject currentDoor;
    private bool isrush;

    // Update is called once per frame
    void Update()
    {
        if(currentDoor!=null && ! isrush)
        {
            transform.position = currentDoor.GetComponent<rushdoor>().destination.position+new Vector3(0,-0.7f,0);
            isrush=true;
            
        }
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("door"))
        {
            currentDoor=other.gameObject;
        }
        if (other.CompareTag("ground"))
        {
            isrush=false;
        }

    }
    private void OnTriggerExit2D(Collider2D other)
    {
        // Compares with the stored door, so leaving some other door doesn't forget the current
        // one.
        if (other.CompareTag("door")&&other.gameObject==currentDoor)
        {
            currentDoor=null;
        }

    }
}
