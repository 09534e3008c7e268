/*
 * Loads the sound clips by name from Resources once in Start and plays them as one-shots on this
 * object's AudioSource, so several effects can overlap without cutting each other off. Other
 * scripts find the object named MusicPlayer and call the play methods. The source and clips stay
 * null until Start has run, so calls must come after it.
 */
using UnityEngine;


public class MusicPlayer : MonoBehaviour
{
    AudioSource audioSource;

    private AudioClip JumpCilp;
    private AudioClip FruitsCilp;
    private AudioClip RunCilp;
    private AudioClip DieCilp;
    private AudioClip InjurCilp;
    private AudioClip attckCilp;
    private AudioClip winCilp;
    private AudioClip BossCilp;
    // Start is called before the first frame update
    void Start()
    {
        audioSource=GetComponent<AudioSource>();
        

        JumpCilp = Resources.Load<AudioClip>("Jump1");
        FruitsCilp=Resources.Load<AudioClip>("Fruits");
        RunCilp=Resources.Load<AudioClip>("Run");
        DieCilp=Resources.Load<AudioClip>("Die");
        InjurCilp=Resources.Load<AudioClip>("Injuried");
        attckCilp=Resources.Load<AudioClip>("attck");
        winCilp=Resources.Load<AudioClip>("win");
        BossCilp=Resources.Load<AudioClip>("boss");

    }

    public void PlayJump(){
        audioSource.PlayOneShot(JumpCilp);
    }
    public void PlayFruits(){
        audioSource.PlayOneShot(FruitsCilp);
    }
    public void PlayRun(){
        audioSource.PlayOneShot(RunCilp);
    }
    public void PlayerDie(){
        audioSource.PlayOneShot(DieCilp);
    }
    public void PlayerInjur(){
        audioSource.PlayOneShot(InjurCilp);
    }
    public void Attck(){
        audioSource.PlayOneShot(attckCilp);
    }
    public void win(){
        audioSource.PlayOneShot(winCilp);
    }
}
