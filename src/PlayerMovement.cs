/*
 * Drives the runner. Each frame, while the run is live and the character is grounded, it turns
 * swipe flags set by GamePlayUI into a running, sidestep or jump velocity, applies gravity in the
 * air and moves the CharacterController. Trigger and collider contacts collect pickups, start
 * power-ups or end the run. The static gameOver flag gates nearly all of this: Awake sets it to 1
 * through gameOverinfo(false), and the losing paths call gameOverinfo(true), which sets it to 0,
 * freezes speeds and later opens the game-over panel. Its public static fields belong to the class
 * rather than the object, so Awake resets them for each new run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class PlayerMovement : MonoBehaviour
{
    private Animator playerAnim;
    //Player Movement
    [Header("Player Movement")]
    public float playerJumpForce;
    /// <summary>
    /// Scales the whole sidestep vector, so it multiplies the sideways, forward and upward parts
    /// alike.
    /// </summary>
    public float playerLRJumpForce;
    
    public float playerLRvel;
    public float playerVel;
    public float gravity;
    /// <summary>
    /// Velocity in units per second, multiplied by Time.deltaTime and handed to controller.Move
    /// each frame; its y part carries jumps and gravity.
    /// </summary>
    private Vector3 playerDir;

    /// <summary>
    /// False during the opening 1 s wait; swipes are not acted on until startRunEnum sets it.
    /// </summary>
    public static bool startRun;
    /// <summary>
    /// Gate for sidesteps: cleared when one starts and set again by waitLRjumpinfo 0.75 s later, so
    /// a second left or right swipe in between stays pending in GamePlayUI's flag until then.
    /// </summary>
    private bool LRjumpinfo;
    /// <summary>
    /// run_anim and player_idle keep the run and idle animation states from being set again every
    /// frame.
    /// </summary>
    private bool run_anim;
    private bool player_idle;

    /// <summary>
    /// 1 while the run is live, 0 once it has ended.
    /// </summary>
    public static int gameOver;

    //Player Particle
    [Header("Player Particle")]
    public GameObject particle;
    private ParticleSystem ps;

    //Zombi
    private GameObject gameOverZombie;
    /// <summary>
    /// Makes the low-energy tint apply only once per run.
    /// </summary>
    private bool energyWarning;
    /// <summary>
    /// True until the game-over zombie reaches its stop point 2 units past the player.
    /// </summary>
    private bool zombieTarget;

    /// <summary>
    /// Set true when the run ends by BgZemin contact, an Engel hit or empty energy; the zombie-bite
    /// and fall paths leave it false.
    /// </summary>
    public static bool collisionInfo;

    //Reference
    private void Awake()
    {
        playerAnim = GetComponent<Animator>();
        ps = particle.GetComponent<ParticleSystem>();
        // Sets gameOver to 1 and clears all per-run state before the first Update.
        gameOverinfo(false);
    }
    private void Start()
    {
        StartCoroutine(startRunEnum());
    }

    private void Update()
    {
        // Looked up every frame, so the object must carry a CharacterController.
        CharacterController controller = GetComponent<CharacterController>();

        if (controller.isGrounded)
        {
            if (gameOver == 1)
            {
                if (startRun && !run_anim)
                {
                    run_anim = true;
                    playerAnim.SetInteger("anim", 1);
                }
                else if (!startRun && player_idle)
                {
                    player_idle = false;
                    playerAnim.SetInteger("anim", 0);
                }

                // Worked example: playerLRJumpForce 2 and playerLRvel 5 give playerDir (5, 10, 5)
                // for a right sidestep, which replaces forward running until waitLRjumpinfo
                // restores it. Invoke counts scaled time, so with RunPower's time scale of 2 the
                // sidestep lasts 0.375 real seconds.
                if (GamePlayUI.playerRightDirection && startRun && LRjumpinfo)
                {
                    GamePlayUI.playerRightDirection = false;
                    LRjumpinfo = false;
                    GamePlayUI.instance.playSound(GamePlayUI.instance.clips[3]);
                    playerDir = new Vector3(1f, 0f, 1f);
                    playerDir.y = playerLRJumpForce;
                    playerDir *= playerLRvel;
                    Invoke("waitLRjumpinfo", 0.75f);
                }

                if (GamePlayUI.playerLeftDirection && startRun && LRjumpinfo)
                {
                    GamePlayUI.playerLeftDirection = false;
                    LRjumpinfo = false;
                    GamePlayUI.instance.playSound(GamePlayUI.instance.clips[3]);
                    // Mirrors the right sidestep with an x of -1.
                    playerDir = new Vector3(-1f, 0f, 1f);
                    playerDir.y = playerLRJumpForce;
                    playerDir *= playerLRvel;
                    Invoke("waitLRjumpinfo", 0.75f);
                }

                // A jump only replaces y, so forward or sideways speed carries on; it does not
                // wait for LRjumpinfo.
                if (GamePlayUI.playerUpDirection && startRun)
                {
                    GamePlayUI.playerUpDirection = false;                    
                    run_anim = false;
                    GamePlayUI.instance.playSound(GamePlayUI.instance.clips[3]);
                    playerAnim.SetInteger("anim", 2);
                    playerDir.y = playerJumpForce;
                }
            }
        }
        else if(!controller.isGrounded && gameOver == 1)
        {
            // Gravity builds up only in the air and only while playing; after game over the last y
            // speed holds until waitGameOverinfo zeroes playerDir.
            playerDir.y -= gravity * Time.deltaTime;
        }

        // Move runs every frame, even after game over, so the zeroing of playerDir in
        // waitGameOverinfo is what stops the body.
        controller.Move(playerDir * Time.deltaTime);

        GameOverCamera();
        energyControlFunc();
        gameOverZombieAttributes();        
    }

    /// <summary>
    /// Ends a sidestep by going back to straight-ahead motion at playerVel with y set to 0, then
    /// allows sidesteps again. After game over playerVel is 0, so this leaves playerDir at zero.
    /// </summary>
    private void waitLRjumpinfo()
    {
        playerDir = Vector3.forward;
        playerDir *= playerVel;
        LRjumpinfo = true;
    }

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Touching a collider tagged BgZemin while playing ends the run with animation 3 and
        // spawns the chasing zombie.
        if(hit.gameObject.tag == "BgZemin" && gameOver == 1)
        {
            gameOverinfo(true);
            playerAnim.SetInteger("anim", 3);
            createGameOverZombie();

            collisionInfo = true;
        }
    }

    private void OnTriggerEnter(Collider hit)
    {       
        // While RunPowerInfo is true, Engel and Zombie contacts are ignored.
        if(hit.gameObject.tag == "Engel" && !PlayerItemsScript.instance.RunPowerInfo && gameOver == 1)
        {
            gameOverinfo(true);         
            collisionInfo = true; 
            playerAnim.SetInteger("anim", 3);
            hit.gameObject.GetComponent<Animator>().SetBool("barrierAnim", true);
            createGameOverZombie();           
        }

        if(hit.gameObject.tag == "Zombie" && !PlayerItemsScript.instance.RunPowerInfo && gameOver == 1)
        {
            // Only the first 5 entries of zombies_gs are checked. The one touched is moved 0.8
            // units along its forward axis and its two Zombie methods are called, and the run ends
            // without a game-over zombie or collisionInfo.
            for(int i = 0; i < 5; i++)
            {
                if(hit.gameObject == TileScript.instance.zombies_gs[i])
                {
                    TileScript.instance.zombies_gs[i].GetComponent<Zombie>().zombieSaldir();
                    TileScript.instance.zombies_gs[i].transform.Translate(Vector3.forward * 0.8f);
                    TileScript.instance.zombies_gs[i].GetComponent<Zombie>().zombieBiting();
                    playerAnim.SetInteger("anim", 4);
                    gameOverinfo(true);
                }
            }
        }

        // Pickups below are not gated by gameOver, so they are still collected after the run ends.
        if(hit.gameObject.tag == "NinjaStar")
        {
            playerAnim.SetInteger("anim", 5);
            PlayerItemsScript.instance.Ammo++;
            Destroy(hit.gameObject);
        }

        if(hit.gameObject.tag == "Energy")
        {           
            GamePlayUI.instance.playSound(GamePlayUI.instance.clips[8]);
            playerAnim.SetInteger("anim", 5);
            Destroy(hit.gameObject);
            PlayerItemsScript.instance.Energy.updateEnergy(5);           
        }

        if(hit.gameObject.tag == "Coin")
        {           
            GamePlayUI.instance.playSound(GamePlayUI.instance.clips[0]);
            ps.Play();
            Destroy(hit.gameObject);
            PlayerItemsScript.instance.Cd.updateCoin(5);           
        }

        if(hit.gameObject.tag == "Diamond")
        {           
            GamePlayUI.instance.playSound(GamePlayUI.instance.clips[1]);         
            playerAnim.SetInteger("anim", 5);
            Destroy(hit.gameObject);
            PlayerItemsScript.instance.Cd.updateDia(1);
        }

        if (hit.gameObject.tag == "RunPower")
        {            
            GamePlayUI.instance.playSound(GamePlayUI.instance.clips[9]);
            PlayerItemsScript.instance.RunPowerInfo = true;
            // Records the pickup time in whole seconds of TimeScript's timer, so 12.8 becomes 12.
            PlayerItemsScript.instance.RunPowerOldTime = Mathf.FloorToInt(TimeScript.instance.Timer);
            PlayerItemsScript.instance.ItemUIimage.SetActive(true);
            // Only one power-up icon shows at a time; the newest pickup replaces the other.
            if (PlayerItemsScript.instance.MagnetUIimage.enabled)
                PlayerItemsScript.instance.MagnetUIimage.enabled = false;
            PlayerItemsScript.instance.RunPowerUIimage.enabled = true;
            Destroy(hit.gameObject);
            // Doubles game speed; gameOverinfo(true) sets it back to 1.
            Time.timeScale = 2f;
        }

        if (hit.gameObject.tag == "Magnet")
        {          
            GamePlayUI.instance.playSound(GamePlayUI.instance.clips[8]);
            playerAnim.SetInteger("anim", 5);
            PlayerItemsScript.instance.MagnetInfo = true;
            PlayerItemsScript.instance.MagnetOldTime = Mathf.FloorToInt(TimeScript.instance.Timer);
            PlayerItemsScript.instance.ItemUIimage.SetActive(true);
            if (PlayerItemsScript.instance.RunPowerUIimage.enabled)
                PlayerItemsScript.instance.RunPowerUIimage.enabled = false;
            PlayerItemsScript.instance.MagnetUIimage.enabled = true;
            Destroy(hit.gameObject);
        }

        if (hit.gameObject.tag == "Colliders")
        {
            // The tile that owns this trigger is handled after a 1.5 s delay.
            StartCoroutine(destroyTileEnum(hit));
        }
    }

    private void OnTriggerExit(Collider hit)
    {
        if (gameOver == 1)
        {
            // Any trigger exit while playing returns to the run animation, which ends pickup
            // animation 5.
            playerAnim.SetInteger("anim", 1);
        }                      
    }

    //Camera Position Info
    private void GameOverCamera()
    {
        // Falling below y 1 ends the run and removes the player 1 s later; no zombie is spawned on
        // this path.
        if (gameObject.transform.position.y < 1f && gameOver == 1)
        {
            gameOverinfo(true);
            Destroy(gameObject, 1f);
        }
    }

    //Energy Control
    private void energyControlFunc()
    {
        // These branches need energy to be exactly 0 or exactly 10.
        if (Energy.currentEnergy == 0f && gameOver == 1)
        {
            gameOverinfo(true);
            playerAnim.SetInteger("anim", 3);
            createGameOverZombie();

            collisionInfo = true;
        }
        else if (Energy.currentEnergy == 10f && !energyWarning)
        {
            energyWarning = true;
            Energy.bar.color = new Color32(255, 160, 160, 255);
        }
    }

    //Zombie targeting
    private void gameOverZombieAttributes()
    {
        // After game over the zombie walks from 10 units behind the player at 2 units per second
        // until it is 2 units past the player, then plays zombiAnim 3 once. With a still player
        // that is 12 units, about 6 s.
        if (PlayerMovement.gameOver == 0 && gameOverZombie != null)
        {
            if (gameOverZombie.transform.position.z < transform.position.z + 2.0f && zombieTarget)
            {
                gameOverZombie.transform.Translate(Vector3.forward * 2.0f * Time.deltaTime);
            }
            else if (gameOverZombie.transform.position.z >= transform.position.z + 2.0f && zombieTarget)
            {
                zombieTarget = false;
                gameOverZombie.GetComponent<Animator>().SetInteger("zombiAnim", 3);
            }
        }
    }

    //Create zombie
    private void createGameOverZombie()
    {
        // Spawned 10 units behind with no rotation, so its Translate forward is world +z.
        gameOverZombie = Instantiate(Resources.Load("Prefabs/Zombie"), new Vector3(transform.position.x, transform.position.y, transform.position.z - 10f), Quaternion.identity) as GameObject;
        // Its Zombie component is disabled, so only gameOverZombieAttributes moves it.
        gameOverZombie.GetComponent<Zombie>().enabled = false;
        gameOverZombie.GetComponent<Animator>().SetInteger("zombiAnim", 4);
    }

    //Game Over info
    private void gameOverinfo(bool durum)
    {
        // True ends the run: zeroed speeds keep later input and waitLRjumpinfo from moving the
        // player, and the time scale is restored. False resets all per-run state, including the
        // statics.
        if (durum)
        {
            gameOver = 0;
            playerJumpForce = 0;
            playerLRJumpForce = 0;
            playerLRvel = 0;
            playerVel = 0;
            Time.timeScale = 1f;
            StartCoroutine(waitGameOverinfo());
        }
        else
        {
            gameOver = 1;
            energyWarning = false;
            startRun = false;
            player_idle = true;
            LRjumpinfo = true;
            playerDir = Vector3.zero;
            run_anim = false;
            zombieTarget = true;
            collisionInfo = false;
        }
    }
    IEnumerator waitGameOverinfo()
    {        
        // Momentum carries for 0.15 s after the hit before the body stops, and the game-over panel
        // opens 0.75 s later, 0.9 s in all at time scale 1.
        yield return new WaitForSeconds(0.15f);
        playerDir = Vector3.zero;

        yield return new WaitForSeconds(0.75f);
        GamePanel.instance.GameOverPanelFunc();
    }

    //Destroy tile
    IEnumerator destroyTileEnum(Collider hit)
    {
        yield return new WaitForSeconds(1.5f);
        // The tile is removed, and respawning flagged, only if the run is still live after the
        // delay.
        if (gameOver == 1)
        {
            TileScript.instance.spawnInfo_gs = true;
            if (hit.gameObject.transform.parent.gameObject != null)
            {
                Destroy(hit.gameObject.transform.parent.gameObject);
            }
        }
    }

    //Waiting run
    IEnumerator startRunEnum()
    {
        // The player stands idle for 1 s before running.
        yield return new WaitForSeconds(1f);
        // Swipes made during the 1 s idle wait are discarded, so the run does not start with a
        // sidestep or a jump.
        GamePlayUI.playerLeftDirection = false;
        GamePlayUI.playerRightDirection = false;
        GamePlayUI.playerUpDirection = false;
        startRun = true;
        playerAnim.SetInteger("anim", 1);
        // Example: playerVel 8 gives a forward speed of 8 units per second.
        playerDir = Vector3.forward;
        playerDir *= playerVel;
    }
}
