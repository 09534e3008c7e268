using UnityEngine;

public class timeslow1 : MonoBehaviour
{
    [SerializeField,Range(0,1)] private float time = 0.5f;
    public static bool enemydied = false;
    private MusicPlayer mp;

    void Start()
    {
        mp = GameObject.Find("MusicPlayer").GetComponent<MusicPlayer>();
        
    }
    void Update()
    {
        // Nothing resets enemydied, so while it stays true the sound replays and Invoke is queued
        // again every frame.
        if(enemydied)
        {
            
            mp.win();
            // Half speed for about 2 real seconds, because the 1-second Invoke delay is measured
            // in scaled time.
            Time.timeScale = 0.5f;
            Invoke("wait",1f);
        }
    }

    private void wait()
    {
        Time.timeScale = 1;
    }
}
