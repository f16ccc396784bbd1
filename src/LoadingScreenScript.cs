/*
 * Shows a random gameplay tip, waits one second, then loads a scene in the background while easing
 * a fill bar toward the load progress. Scene activation is held back, so the new scene only
 * replaces the current one after the bar fills, the tap button appears and tapButtonFunc is
 * called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class LoadingScreenScript : MonoBehaviour {

    public GameObject panel;


    public Image progressBar;
    public GameObject tapButton;
    /// <summary>
    /// Set by AsynchronousLoad one second after loadLevel; tapButtonFunc reads it, so it must not
    /// be called before then.
    /// </summary>
    AsyncOperation ao;


    public Text gameTips;
    string[] gametipsStrings ={ "you can select other character in main menu",
                                "if you collect a coin on the road,you gain 5 coin",
                                "you can buy a ninja star at the shop",
                                "when you click hit button on the screen,you throw a ninja star",
                                "when ninja star hit zombie,the zombie will die",
                                "you can jump from barrier",
                                "you can increase duration of magnet and sprint at the shop",
                                "if your energy become zero,you will fall and zombie will catch you",
                                "you can increase your energy limit from the shop"};

    public GameObject loadingInfoText;


    public void loadLevel(int scene)
    {
        


        int value = Random.Range(0, gametipsStrings.Length);
        gameTips.text = gametipsStrings[value];
        StartCoroutine(AsynchronousLoad(scene));
    

    }

    IEnumerator AsynchronousLoad(int scene)
    {

      
        yield return new WaitForSeconds(1);
         ao = SceneManager.LoadSceneAsync(scene);
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            // While activation is held, Unity stops progress at 0.9, so dividing by 0.9 maps
            // loading onto 0..1; for example 0.45 gives 0.5.
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            // Lerp with deltaTime as the factor closes about 1.7% of the remaining gap per frame
            // at 60 fps, so the bar approaches the target without reaching it, which is why it
            // snaps to 1 at 0.95.
            progressBar.fillAmount = Mathf.Lerp(progressBar.fillAmount, progress, Time.deltaTime*1);

            if(progressBar.fillAmount >=0.95f)
            {
                progressBar.fillAmount = 1;
            }

            // isDone stays false while activation is held, so this break is how the loop ends once
            // loading has stopped at 0.9 and the bar is full.
            if (ao.progress == 0.9f && progressBar.fillAmount == 1)
            {
                loadingInfoText.SetActive(true);
                loadingInfoText.GetComponent<Animation>().Play();
                tapButton.SetActive(true);
                break;
            }

            yield return null;
        }

    }
    public void tapButtonFunc()
    {
        ao.allowSceneActivation = true;
    }
}
