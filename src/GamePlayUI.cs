using UnityEngine;

/// <summary>
/// Plays the game's sound clips, and turns a press and release of the finger into one swipe flag
/// that PlayerMovement reads and clears.
/// </summary>
public class GamePlayUI : MonoBehaviour
{
    public static GamePlayUI instance;

    public static bool playerLeftDirection;
    public static bool playerRightDirection;
    public static bool playerUpDirection;

    public AudioSource audioSource;
    public AudioClip[] clips;

    // A move shorter than this, in pixels, is a tap and steers nothing.
    public float minSwipeDistance = 50f;
    private Vector3 touchStart;

    private void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            touchStart = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Vector3 swipe = Input.mousePosition - touchStart;

            if (swipe.magnitude < minSwipeDistance)
            {
                return;
            }

            // Mostly sideways gives left or right; otherwise only an upward move counts.
            if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
            {
                if (swipe.x > 0)
                {
                    playerRightDirection = true;
                }
                else
                {
                    playerLeftDirection = true;
                }
            }
            else if (swipe.y > 0)
            {
                playerUpDirection = true;
            }
        }
    }

    public void playSound(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }
}
