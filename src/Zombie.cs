/*
 * Drives a zombie that waits idle. Once PlayerMovement.collisionInfo is set while gameOver is 0,
 * it walks toward a point fixed near the player and plays a bite sequence when it arrives. A
 * trigger hit from a NinjaStar-tagged object kills it. Animations are selected through the
 * animator's zombiAnim integer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Zombie : MonoBehaviour
{
    private Animator zombieAnimator;
    private Transform target;

    private Transform ceset;
    /// <summary>
    /// One-shot flags: index 0 guards creating the walk target, index 1 guards the bite.
    /// </summary>
    private bool[] animOneTime;

    void Awake()
    {
        zombieAnimator = GetComponent<Animator>();
        animOneTime = new bool[2];
        animOneTime[0] = false;
        animOneTime[1] = false;
    }

    void Start()
    {
        zombidle();
        // An object tagged Player must exist when Start runs.
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }


    void Update()
    {
        if (PlayerMovement.collisionInfo)
        {
            if (target != null && PlayerMovement.gameOver == 0)
            {
                if (!animOneTime[0])
                {
                    // An empty GameObject placed 3.5 units further along z from the player,
                    // created once. The zombie heads for where the player was, not where the
                    // player moves.
                    ceset = new GameObject().transform;
                    ceset.position = target.position + new Vector3(0, 0, 3.5f);

                    zombieWalk();
                    animOneTime[0] = true;
                }

                // Moves only within 10 units of the player, at 2 units per second, and bites once
                // it is within 1 unit of the target point.
                if (Vector3.Distance(transform.position, target.position) < 10 && gameObject != null)
                {
                    transform.LookAt(ceset);
                    transform.position = Vector3.MoveTowards(transform.position, ceset.position, Time.deltaTime * 2f);

                    if (Vector3.Distance(transform.position, ceset.position) <= 1 && !animOneTime[1])
                    {
                        animOneTime[1] = true;
                        zombieBiting();
                    }
                }

            }
        }
    }

    // A thrown star kills the zombie and is gone; the dead zombie no longer stops the run.
    void OnTriggerEnter(Collider hit)
    {
        // Disabling the collider below stops further trigger calls, so each zombie adds to the
        // kill count only once.
        if (hit.gameObject.tag == "NinjaStar")
        {
            zombieDie();
            GamePanel.instance.KilledZombieData++;
            Destroy(hit.gameObject);
            GetComponent<Collider>().enabled = false;
        }
    }

    public void zombidle()
    {
        zombieAnimator.SetInteger("zombiAnim", 0);
    }

    public void zombieSaldir()
    {
        GamePlayUI.instance.playSound(GamePlayUI.instance.clips[5]);
        zombieAnimator.SetInteger("zombiAnim", 1);
    }

    public void zombieDie()
    {
        GamePlayUI.instance.playSound(GamePlayUI.instance.clips[6]);
        StartCoroutine(zombieSaldirEnum());
    }

    public void zombieBiting()
    {
        StartCoroutine(waitZombieSaldir());
    }

    public void zombieWalk()
    {
        zombieAnimator.SetInteger("zombiAnim", 4);
    }

    IEnumerator zombieSaldirEnum()
    {

        // 0.1f / 10 makes this a 0.01-second wait.
        yield return new WaitForSeconds(0.1f / 10);

        zombieAnimator.SetInteger("zombiAnim", 2);
    }

    IEnumerator waitZombieSaldir()
    {
        // Biting sets zombiAnim to 2 after 0.01 s, then to 3 after another 0.8 s.
        yield return zombieSaldirEnum();
        yield return new WaitForSeconds(0.8f);
        zombieAnimator.SetInteger("zombiAnim", 3);
    }
    
}
