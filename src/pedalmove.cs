/*
 * Lifts a platform when the player's feet land on it, gated on fruit counts. In the first stage it
 * rises only when the UI pineapple count is exactly 4, and it also raises its side walls. After
 * the SceneChange trigger has cleared IsScene0, it also rises when no apples are counted. The
 * SceneChange tag starts the fade to scene 2, and the platform is destroyed once it is at or below
 * y = -11.94.
 */
using UnityEngine;

public class pedalmove : MonoBehaviour
{
    private Rigidbody2D rb;
    public float Upspeed;
    public GameObject WallLeft;
    public GameObject WallRight;
    public static bool IsScene0 = true;

    private bool playercanjump = true;

    // Start is called before the first frame update
    void Start()
    {
        
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
       // Once set false, CanJump is forced false on every frame while this platform exists,
       // overriding other scripts that set it.
       if(!playercanjump){
        PlayerMove.CanJump=false;
       }
       if(transform.position.y <=-11.94 )
       {
            Destroy(this.gameObject);
            
       }

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("feet"))
        {
            if( UI.FruitsPineapple==4){
                WallLeft.SetActive(true);
                   WallRight.SetActive(true);
                   rb.velocity= new Vector2(rb.velocity.x,Upspeed);
                if(SceneChange.SceneNumber==1){
                    playercanjump = false;
                }
            }
            
           
        }
        if (other.CompareTag("SceneChange")){
            IsScene0=false;
            SceneChange.SceneNumber=2;
            SceneChange.toblack=true;
            PlayerMove.CanJump=true;
        }
        if(!IsScene0){
            if (other.gameObject.layer == LayerMask.NameToLayer("feet"))
            {
                if(UI.FruitsApple==0){
                    rb.velocity= new Vector2(rb.velocity.x,Upspeed);
                }
                
               
            }
        }
    }
}
