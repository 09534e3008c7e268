/*
 * Keeps the background music volume tied to a slider. The static volume outlives scene reloads, so
 * the slider starts at 1 in the first game and at the last chosen value after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicControl : MonoBehaviour
{
    public AudioSource BakcSource;
    public Slider slider1;
    private static bool IsFirstGame=true;
    public static MusicControl MC;
    private static float volume;
    void Start()
    {
        MC=this;
        if(IsFirstGame){
            slider1.value=1;
            IsFirstGame=false;
        }else{
            slider1.value= volume;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the slider before applying it, so the source follows the slider within the same
        // frame.
        OnVolumeChanged();
        BakcSource.volume=volume;
        
    }

    void OnVolumeChanged(){
        volume=slider1.value;
    }
}
