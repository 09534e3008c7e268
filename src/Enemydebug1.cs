/*
 * Handles the player striking the enemy. Each Player-layer collision plays a sound, triggers a hit
 * pause and camera shake, removes one health point, sets the Isdebug animator trigger and bounces
 * the player upward at 6.
 */
using UnityEngine;

public class Enemydebug1 : MonoBehaviour
{
    public float shakeTime;
    public int heavyPause;
    public float heavyStrength;
    private MusicPlayer mp;

    private void Start()
    {
        mp = GameObject.Find("MusicPlayer").GetComponent<MusicPlayer>();
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            mp.Attck();
            AttackSense.Instance.HitPause(heavyPause);
            AttackSense.Instance.CameraShake(shakeTime, heavyStrength);
            EnemyHealth.Health--;
            Enemy.instance.Ani.SetTrigger("Isdebug");
            PlayerMove.instance.rb.velocity = new Vector2(0, 6);
        }
    }
}
