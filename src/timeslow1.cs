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
        // Cleared once handled, so the win sound plays once and a single Invoke ends the slow motion.
        if(enemydied)
        {
            enemydied = false;
            mp.win();
            // Slows to the set time scale (half speed by default, for about 2 real seconds),
            // because the 1-second Invoke delay is measured in scaled time.
            Time.timeScale = time;
            Invoke("wait",1f);
        }
    }

    private void wait()
    {
        Time.timeScale = 1;
    }
}
