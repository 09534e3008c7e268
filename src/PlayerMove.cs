/*
 * Drives the player character. Input actions set a move vector and fire the jump, wall jump, pause
 * and talk handlers, and Update applies the movement each frame. Tagged triggers handle death
 * zones, the moving platform, NPCs and the two win flags. The pause menu also lives here and
 * freezes time and the background music. The static instance and CanJump are shared with WallJump,
 * PlayerHurt, SceneChange and pedalmove, which read and write its fields directly.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class PlayerMove : MonoBehaviour
{
    public Rigidbody2D rb;
    public SpriteRenderer sr;
    /// <summary>
    /// WallJump clears this when the player reaches a wall while CanJump is false, and Move only
    /// drives horizontal velocity while it is true.
    /// </summary>
    public bool CanMove = true;
    private float Xv;



    public bool IsWall;
    public bool CanDoubleJump;
    public Animator Ani;
    /// <summary>
    /// Static and shared: pause, SceneChange.Wait, pedalmove and the Win2 trigger all write it, and
    /// its value carries over a scene load.
    /// </summary>
    public static bool CanJump = true;
    /// <summary>
    /// Set in Start, so it refers to the PlayerMove whose Start ran last, and other scripts reach
    /// the player through it.
    /// </summary>
    public static PlayerMove instance;
    public float Speed;
    public float JumpForce;
    public GameObject wallLeft;
    public GameObject wallRight;

    public ParticleSystem PlayerPs;

    private MusicPlayer mp;
    private GameObject movingPlat2;

    

    private  bool UISHOW;

    public bool ispause;

    private bool IsovertheGame;
    /// <summary>
    /// Tells SceneChange which scene to reload after a death: true reloads scene 1 and false
    /// reloads scene 2. Start sets it back to true on each load.
    /// </summary>
    public static bool ISscene1 = true;

    private bool ESC;
    /// <summary>
    /// Hold the jump flags while the pause menu is open, so UISET can put them back on resume.
    /// </summary>
    private bool CanJumpBeforePause, CanDoubleJumpBeforePause;

    public GameObject NPCUI;
    public GameObject KAERU;
    public GameObject SETUI;
    public GameObject WINUI;

    private PlayerInputActions controls;
    private Vector2 move;


 

    // Start is called before the first frame update


    void Awake()
    {
        controls = new PlayerInputActions(); // 创建实例

        // The flip and particle checks compare move.x with exactly -1 and 1, so partial stick
        // values move the player but don't flip the sprite or play particles.
        controls.GamePlay.Move1.performed += ctx => move = ctx.ReadValue<Vector2>();
        controls.GamePlay.Move1.canceled += ctx => move = Vector2.zero; // 松开按键时停止移动

        controls.GamePlay.Jump.started += ctx => Jump(); // 绑定跳跃（Space）

        controls.GamePlay.ESC.started += ctx => UISET();
        controls.GamePlay.TALK.started += ctx => Talk();
        // Jump has two handlers that run in subscription order on one press. A press at a wall
        // first does the normal or double jump, and then NanameJump may overwrite that velocity
        // with the diagonal wall jump.
        controls.GamePlay.Jump.started += ctx => NanameJump();
    }
    void OnEnable()
    {
        // These handlers only receive input while the component is enabled.
        controls.GamePlay.Enable(); // 启用输入
    }
    void OnDisable()
    {
        controls.GamePlay.Disable(); // 关闭输入
    }

    void Start()
    {
        movingPlat2=GameObject.Find("MovingPlat2");
        mp=GameObject.Find("MusicPlayer").GetComponent<MusicPlayer>();
        
        Application.targetFrameRate =60;
        instance = this;
        rb= GetComponent<Rigidbody2D>();
        Ani = GetComponent<Animator>();
        sr = GetComponent<SpriteRenderer>();

        // Reset on each load, because the static value may have been set false by a death or win
        // in the last scene.
        ISscene1 = true;
        UISHOW =false;
      

    }



    // Update is called once per frame
    void Update()
    {
        // Sends the vertical speed to the animator before Move changes the velocity in this frame.
        Ani.SetFloat("SpeedY", rb.velocity.y);
        Move();
        if(move.x == -1 || move.x == 1)
        {
           PPs();
        }
        if(movingPlat2 !=null)
        {
            // Detaches the player when MovingPlat2 sits at y = -7, so the platform stops carrying
            // it.
            if(movingPlat2.transform.position.y == -7)
            {
                
                transform.SetParent(null); 
            }
        }
    }


    private void Move()
    {
        // ESC is true while the pause menu is open. It blocks horizontal control, but the wall
        // sensors below still follow move.
        if(!ESC){
            Xv = Input.GetAxisRaw("Horizontal");
            // A Static body (set on death by PlayerHurt) or the end-of-game flag also stops
            // horizontal control.
            if(CanMove && rb.bodyType!=RigidbodyType2D.Static && !IsovertheGame)
            {
            
                rb.velocity = new Vector2(Speed * move.x , rb.velocity.y);
                Ani.SetFloat("SpeedX", Mathf.Abs(rb.velocity.x));
                if( move.x== -1)
                {
                    sr.flipX=true;
                
                    
                
                }
                if(move.x == 1 )
                {
                    sr.flipX = false;
            
            
                }
            }
                 // 将玩家的水平移动速度设置为给定的轴向速度乘以最大移动速度，
                //垂直移动速度保持不变
        }
        
        // wallLeft and wallRight are active only while any horizontal input is held, including
        // partial values, and off when move.x is 0.
        if (move.x !=0)
        {
            wallLeft.SetActive(true);
            wallRight.SetActive(true);
        }else
        {
            wallLeft.SetActive(false);
            wallRight.SetActive(false);
        }

        
       
    }

    /// <summary>
    /// With CanJump true, the first block jumps and arms the double jump, and the second block
    /// can't also run because CanJump isn't changed here. With CanJump false and CanDoubleJump
    /// true, the second block gives the air jump and uses the flag up. ispause only mutes the
    /// sound.
    /// </summary>
    private void Jump()
    {
        if(CanJump)
        {
            if(!ispause)
            {
                mp.PlayJump();
            }
            rb.velocity = new Vector2(rb.velocity.x, JumpForce);
            CanDoubleJump = true ;
            Ani.SetBool("CanDoubleJump", false);
        }
        if(CanDoubleJump && !CanJump)
        {
            if(!ispause)
            {
                mp.PlayJump();
            }
            rb.velocity = new Vector2(rb.velocity.x, JumpForce);
            Ani.SetBool("CanDoubleJump", true);
            CanDoubleJump =false;
        }
    }

    /// <summary>
    /// Needs IsWall and input pointing away from the way the sprite faces. For example, facing
    /// right (flipX false) and pressing left gives velocity (-5, JumpForce) and turns the sprite
    /// left. Pressing toward the facing side does nothing.
    /// </summary>
    private void NanameJump()
    {
        if(IsWall)
        {
            if (move.x == -1 && sr.flipX == false)
            {
                rb.velocity = new Vector2(-5, JumpForce); 
                sr.flipX = true;
            }
            else if (move.x == 1 && sr.flipX == true)
            {
                rb.velocity = new Vector2(5, JumpForce);
                sr.flipX = false ;
            }
        }
    }
    

    private void PPs()
    {
        PlayerPs.Play();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // In scene 1, Remake flags a death for SceneChange and destroys the player at once,
        // bypassing health.
        if(other.CompareTag("Remake")&&ISscene1)
        {
            SceneChange.isdied =true;
            Destroy(gameObject);
            
        }

        // Zeroing health lets PlayerHurt's check freeze the player and raise the death. Because
        // ISscene1 is false, SceneChange then reloads scene 2.
        if(other.CompareTag("Remake2"))
        {
            ispause = true;
            PlayerHealth.health=0;
            ISscene1 = false;
        }
        // Win ends through the same zero-health path as a death.
        if(other.CompareTag("Win"))
        {
            PlayerHealth.health=0;
            ISscene1 = false;
            FruitsToPlayer.DesApple=false;
        }
        if(other.CompareTag("MovingPlat"))
        {
           
            // Starts the platform's Move animation and parents the player to it so the player
            // rides along, and OnTriggerExit2D unparents it.
            movingPlat2.GetComponent<Animator>().SetTrigger("Move");
            
            transform.SetParent(movingPlat2.GetComponent<Transform>());
        }
        if(other.CompareTag("Win2"))
        {
            // In scene 2, Win2 fades to scene 3. In scene 3 it locks the player, resets the
            // remakes to 3, shows the win UI after 0.5 s and goes back to scene 0 four seconds
            // later through SetAct2.
            if(SceneChange.SceneNumber==2)
                {
                    SceneChange.toblack = true;
                    SceneChange.SceneNumber = 3;
                    
                }
            else if(SceneChange.SceneNumber==3)
            {
                ispause = true;
                UI.RemakeNumber = 3;
                Ani.SetFloat("SpeedX", 0);
                IsovertheGame = true;
                CanJump = false;
                SceneChange.isfader = true;
                Invoke("SetAct",0.5f);  

            }
        }
        if(other.CompareTag("NPC"))
        {
            // Stores the NPC touched last, so Talk drives that NPC's component.
            KAERU=other.gameObject;
        }
        
    }

    private void SetAct()
    {
        WINUI.SetActive(true);
        Invoke("SetAct2", 4);
    }
    private void SetAct2()
    {
        SceneChange.toblack = true;
        SceneChange.SceneNumber = 0;
        FruitsToPlayer.DesApple=false;
    }

    private void OnTriggerExit2D(Collider2D other)
    {

        if(other.CompareTag("MovingPlat"))
        {
            
            transform.SetParent(null);
        }
    }

    /// <summary>
    /// Toggles the pause menu and is ignored while a scene fade runs. timeScale 0 stops physics and
    /// scaled timers, and resuming always sets the body back to Dynamic.
    /// </summary>
    private void  UISET()
    {
        if(!SceneChange.isfader){
            if(!UISHOW)
            {
                ESC=true;

                // Pausing clears both jump flags; resuming gives back what they were before.
                CanJumpBeforePause = CanJump;
                CanDoubleJumpBeforePause = CanDoubleJump;
                CanJump = false;
                CanDoubleJump = false;
                ispause = true;

                SETUI.SetActive(true);
                UISHOW =true;
                Time.timeScale =0;
                // Needs MusicControl.MC, which a MusicControl sets in its Start in this scene.
                MusicControl.MC.BakcSource.Pause();
            }else
            {
                ESC=false;

                CanJump = CanJumpBeforePause;
                CanDoubleJump = CanDoubleJumpBeforePause;
                ispause =false;
                SETUI.SetActive(false);
                UISHOW =false;
                Time.timeScale =1;
                rb.bodyType = RigidbodyType2D.Dynamic ;
                MusicControl.MC.BakcSource.UnPause();
            }
        }
        
    }

    private void Talk()
    {
        // NPC.IsTalk is static and any NPC's range trigger sets it, while KAERU is the NPC touched
        // last.
        if(NPC.IsTalk)
        {
            KAERU.GetComponent<NPC>().Talk();
        }
    }
    /// <summary>
    /// Public wrappers, so other components can trigger player sounds through mp.
    /// </summary>
    public void RunSound()
    {
        mp.PlayRun();
    }

    public void DieSound()
    {
        mp.PlayerDie();
    }
    public void InjurSound()
    {
        mp.PlayerInjur();
    }



}
