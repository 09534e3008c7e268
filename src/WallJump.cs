/*
 * Reports wall contact to the player. Entering a trigger on the IsWall layer sets the animator
 * flag and PlayerMove.IsWall and removes the double jump, and leaving clears both. If CanJump is
 * already false on contact, horizontal control is switched off through CanMove.
 */
using UnityEngine;

public class WallJump : MonoBehaviour
{
    

    private void OnTriggerEnter2D(Collider2D other)
    {
        
       
        
        if (other.gameObject.layer == LayerMask.NameToLayer("IsWall"))
        {
            
            PlayerMove.instance.Ani.SetBool("IsWall", true);
            PlayerMove.instance.CanDoubleJump = false;
            if(!PlayerMove.CanJump){
                PlayerMove.instance.CanMove=false;
            }
            PlayerMove.instance.IsWall= true;
        }
        
    }
    

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("IsWall"))
        {
           PlayerMove.instance.Ani.SetBool("IsWall", false);
           PlayerMove.instance.IsWall= false;
        }
    }
    
}
