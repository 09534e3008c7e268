/*
 * Ground sensor for the player. Entering a ground-layer trigger restores jumping and movement and
 * sets the grounded animator flags. Leaving the trigger clears those flags and enables the double
 * jump.
 */
using UnityEngine;

public class feet : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("ground"))
        {
            PlayerMove.CanJump = true;
            PlayerMove.instance.CanDoubleJump = false;
            PlayerMove.instance.Ani.SetBool("IsIdle", true);
            PlayerMove.instance.Ani.SetBool("IsOnGround", true);
            PlayerMove.instance.CanMove = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {

        if (other.gameObject.layer == LayerMask.NameToLayer("ground"))
        {
            PlayerMove.CanJump = false;
            // The double jump is offered only once the player is airborne, and landing resets it.
            PlayerMove.instance.CanDoubleJump = true;
            PlayerMove.instance.Ani.SetBool("IsIdle", false);
            PlayerMove.instance.Ani.SetBool("IsOnGround", false);
        }
    }

}
