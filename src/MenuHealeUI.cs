using UnityEngine;

public class MenuHealeUI : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, keeping the retry count at least 3 while this menu is active.
        if(UI.RemakeNumber < 3)
        {
            UI.RemakeNumber = 3;
        }
    }
}
