using UnityEngine;

public class NPC : MonoBehaviour
{
    public GameObject NPCUI;
    public GameObject NPCUI1;
    /// <summary>
    /// Static, so one flag is shared by every NPC in the scene, and the last trigger event wins.
    /// </summary>
    public static bool IsTalk;

    /// <summary>
    /// Toggles on each Talk call to alternate between the two UI panels.
    /// </summary>
    private bool ShowNPCUI;

    // Start is called before the first frame update
    void Start()
    {
        IsTalk = false;
        ShowNPCUI=true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Body"))
        {
           
            
            // Only the player's capsule collider counts. Other colliders tagged Body with a
            // different type are ignored.
            if (other.GetType().ToString() == "UnityEngine.CapsuleCollider2D")
            {
                
                IsTalk = true;
                
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Body"))
        {
           
            
            if (other.GetType().ToString() == "UnityEngine.CapsuleCollider2D")
            {
                
                IsTalk = false;
                // Leaving the range resets to NPCUI1 showing, and the next Talk shows NPCUI again.
                NPCUI.SetActive(false);
                NPCUI1.SetActive(true);
                ShowNPCUI = true;
            }
        }
    }

    

    public void Talk()
    {
        if(IsTalk ){
            // The two panels are always set opposite each other, so exactly one is shown.
            NPCUI.SetActive(ShowNPCUI);
            ShowNPCUI=!ShowNPCUI;

            NPCUI1.SetActive(ShowNPCUI);
           
            
            
        }

    }

    
}
