/*
 * Pages through four tutorial screens with left and right buttons, swapping an image sprite and a
 * text sprite for each page. A right press on the last page hides the panel and starts loading
 * level 1 through the MenuManager's loading screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour
{
    public GameObject panel;

    private LoadingScreenScript loading;

    public Image tutorialImage;
    public Image tutorialTextImage;

    public Button tutoRightButton;
    public Button tutoLeftButton;

    public Sprite[] images;
    public Sprite[] texts;

    /// <summary>
    /// Page number from 1 to 4; the sprite index shown is tutoState minus 1.
    /// </summary>
    private int tutoState = 1;

    public void leftButtonFunc()
    {
        switch (tutoState)
        {
            case 1:
                break;

            case 2:
                // Hidden when returning to the first page; rightButtonFunc shows it again when
                // leaving that page.
                tutoLeftButton.gameObject.SetActive(false);
                nextTuto(0);
                tutoState -= 1;
                break;

            case 3:
                nextTuto(1);
                tutoState -= 1;
                break;

            case 4:
                nextTuto(2);
                tutoState -= 1;
                break;
        }
    }

    public void rightButtonFunc()
    {
        switch (tutoState)
        {
            case 1:
                tutoLeftButton.gameObject.SetActive(true);
                nextTuto(1);
                tutoState += 1;
                break;

            case 2:
                nextTuto(2);
                tutoState += 1;
                break;

            case 3:
                nextTuto(3);
                tutoState += 1;
                break;

            case 4:
                panel.SetActive(false);
                // Needs a GameObject named MenuManager with a LoadingScreenScript component,
                // looked up at the moment of the press.
                loading = GameObject.Find("MenuManager").GetComponent<LoadingScreenScript>();
                loading.panel.SetActive(true);
                loading.loadLevel(1);
                break;
        }
    }

    private void nextTuto(int index)
    {
        // images and texts each need at least four entries, for indices 0 to 3.
        tutorialImage.sprite = images[index];
        tutorialTextImage.sprite = texts[index];
    }

}
