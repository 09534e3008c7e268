/*
 * When a Player-layer object collides with this, that object is destroyed and SceneChange is set
 * to go black and switch to scene 3.
 */
using UnityEngine;

public class EnemyDebug : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            Destroy(other.gameObject);
            SceneChange.toblack = true;
            SceneChange.SceneNumber = 3;
        }
    }
}
