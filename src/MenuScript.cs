/*
 * Runs the main menu: loads saved player data, shows the chosen runner model, and drives button
 * animations, character browsing and buying, sound settings and the start of a run. PlayerData
 * holds the saved values, and MenuScript edits a char-array copy of the unlock string and the coin
 * count, then writes them back through dataManager.updateData after a selection or purchase. Menu
 * transitions are coroutines that stagger button animations, and the chrSelection flag decides
 * whether they also enter or leave the character selection view. Update walks the preview model in
 * and slides the name label while the run and chrNameTextAnim flags are set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Serializable holder for saved progress; each field is read and written through a matching
/// property, and the parameterless constructor leaves every field at its default.
/// </summary>
[System.Serializable]
public class PlayerData
{
    double bestSurviveTime;
    int coin;
    int diamond;
    int ninjaStarAmmo;
    float energyLimit;
    float runPowerLimit;
    float magnetLimit;
    int currentModel;
    /// <summary>
    /// One character per model index, where '1' marks that model as unlocked.
    /// </summary>
    string chrLockedInfo;

    int killedZombie;
    int  numberOfRun;



    /// <summary>
    /// Parameters are not in field order, so callers must match this signature position by
    /// position.
    /// </summary>
    public PlayerData(int coin, int diamond, int ninjaStarAmmo, float energyLimit, float runPowerLimit, float magnetLimit, double bestSurviveTime, int killedZombie, int numberOfRun,int currentModel,string chrLockedInfo)
    {
        this.coin = coin;
        this.diamond = diamond;
        this.energyLimit = energyLimit;
        this.runPowerLimit = runPowerLimit;
        this.magnetLimit = magnetLimit;
        this.bestSurviveTime = bestSurviveTime;
        this.chrLockedInfo = chrLockedInfo;
        this.currentModel = currentModel;
        this.ninjaStarAmmo = ninjaStarAmmo;
        this.killedZombie = killedZombie;
        this.numberOfRun = numberOfRun;
    }
    public PlayerData()
    {

    }

    public int Coin
    {
        get { return coin; }
        set { coin = value; }
    }
    public int Diamond
    {
        get { return diamond; }
        set { diamond = value; }
    }

    public int NinjaStarAmmo
    {
        get { return ninjaStarAmmo; }
        set { ninjaStarAmmo = value; }
    }

    public float EnergyLimit
    {
        get { return energyLimit; }
        set { energyLimit = value; }
    }
    public float RunPowerLimit
    {
        get { return runPowerLimit; }
        set { runPowerLimit = value; }
    }
    public float MagnetLimit
    {
        get { return magnetLimit; }
        set { magnetLimit = value; }
    }

    public int CurrentModel
    {
        get { return currentModel; }
        set { currentModel = value; }
    }
  
    public string ChrLockedInfo
    {
        get { return chrLockedInfo; }
        set { chrLockedInfo = value; }
    }
    public double BestSurviveTime
    {
        get { return bestSurviveTime; }
        set { bestSurviveTime = value; }
    }
    public int KilledZombie
    {
        get { return killedZombie; }
        set { killedZombie = value; }
    }
    public int NumberOfRun
    {
        get { return numberOfRun; }
        set { numberOfRun = value; }
    }
}



public class MenuScript : MonoBehaviour {

    [Header("Button Animations")]
    public Animator runButton;
    public Animator shopButton;
    public Animator optButton;
    public Animator creButton;
    public Animator hButton;
    public Animator achieveButton;

    public Animator creditsPanel;

    [Header("Panels")]
    public static GameObject warningPanel;
    LoadingScreenScript loading;
    TutorialScript tutorial;
    
    public static Text warningText;

    public GameObject shopPanel;
    public GameObject optionPanel;

    [Header("Buttons")]
    public GameObject header;
    public GameObject achieve; 
    public GameObject heighScore; 
    public GameObject selectionRight;
    public GameObject selectionLeft;
    public GameObject selectButton;
    public GameObject selectedButton;
    public GameObject buyButton;
    public GameObject backButton;


    public Toggle musicToogleButton;
    public Toggle soundToogleButton;
    


    [Header("Player")]
    public GameObject chrNameText;
    /// <summary>
    /// While true, Update slides the name label in; it is cleared when the label arrives.
    /// </summary>
    bool chrNameTextAnim=false;
    public Transform modelSpawnPoint;
    public GameObject[] models;
    public Animator[] modelsAnim;
    /// <summary>
    /// Index of the model shown while browsing; selectedModel is the saved choice, and the two
    /// differ until selectButtonFunc or callCurrentModel brings them together.
    /// </summary>
    int currentModel;
    /// <summary>
    /// Editable copy of PlayerData.ChrLockedInfo, written back as a new string after a purchase.
    /// </summary>
    char[] chrLockedInfo;
    int selectedModel;
    public Text chrPriceText;

    /// <summary>
    /// Tells menuEntryAnimation and menuOutAnimation whether to tear down or build up the character
    /// selection view.
    /// </summary>
    bool chrSelection=false;
    /// <summary>
    /// While true, Update walks and turns the current model into place.
    /// </summary>
    bool run=false;
    /// <summary>
    /// Turn step applied each frame of the model's turn; it grows more negative every frame it is
    /// used.
    /// </summary>
    float angle=0;

    [Header("Camera Animation")]
    public Animator cameraAnim;

    [Header("MenuUI")]
    public Text menuCoin;
    public Text menuDiamond;

    [Header("AudioClip")]
    public AudioSource audioSource;
    /// <summary>
    /// 1 means enabled and 0 disabled, mirroring the musicToogle and soundToogle prefs.
    /// </summary>
    int musicToogleInfo;
    int soundToogleInfo;

    public static GameDataManager dataManager;
    public static PlayerData playerData;
    CD cd;

   /// <summary>
   /// 1 until the tutorial has been shown once, then 0.
   /// </summary>
   int tutorialInfo;

    void Awake()
    {
        // GameObject.Find only finds active objects, so the panel must start active in the scene;
        // it is hidden right after its references are taken.
        warningPanel = GameObject.Find("Canvas/WarningPanel");
        warningText = GameObject.Find("Canvas/WarningPanel/WarningImage/WarningText").GetComponent<Text>();
        warningPanel.SetActive(false);

    }

    // Use this for initialization
    void Start()
    {

        // Data must be loaded before the unlock array and saved model are read; currentModel is
        // set equal to selectedModel so callCurrentModel hides and then shows the same saved
        // model.
        dataManager = new GameDataManager();
        playerData = dataManager.getPlayerData;
        cd = new CD(playerData);
        chrLockedInfo = playerData.ChrLockedInfo.ToCharArray();
        selectedModel = playerData.CurrentModel;
        TileScript.playerID = selectedModel;
        currentModel = selectedModel;
        chrSelection = false;
        callCurrentModel();



        // Buttons animate in 0.2 s apart; the idle variant is first requested after 1 s and then
        // every 6 s.
        StartCoroutine(menuEntryAnimation(0.2f));
        InvokeRepeating("modelIdle2Anim", 1, 6);


        soundInit();
        tutorialInit();
    }
   

    // Update is called once per frame
    void Update()
    {
        if(run==true)
        {
            
            // The model walks forward at 4 units per second until its z reaches 7.7, then switches
            // to animation 0 and turns; the turn step shrinks by 2*deltaTime each frame, so the
            // turn speeds up until yaw falls to 155 degrees or below from the 180 it spawned with.
            if(models[currentModel].transform.position.z>7.7f)
            {
                
                    models[currentModel].transform.Translate(Vector3.forward * 4 * Time.deltaTime);
                
            }else if(models[currentModel].transform.position.z <= 7.7f)
            {
                modelsAnim[currentModel].SetInteger("menuModelAnim", 0);
                if (models[currentModel].transform.eulerAngles.y>155f)
                {
                    angle -= 2 * Time.deltaTime;
                    models[currentModel].transform.Rotate(0, angle, 0);
                }else if(models[currentModel].transform.eulerAngles.y <= 155f)
                {
                    run = false;
                }
             
                
            }
        }

        if(chrNameTextAnim==true)
        {
            // The label moves along its local -x at 8 units per second until its world z is at or
            // below 8.5, then takes its final -73 degree facing.
            if(chrNameText.transform.position.z>8.5)
            {
                chrNameText.transform.Translate(new Vector3(-1,0,0)*8*Time.deltaTime);
            }else if(chrNameText.transform.position.z <= 8.5)
            {
                chrNameText.transform.eulerAngles = new Vector3(0, -73f, 0);
                chrNameTextAnim = false;
            }
            
        }

        //quit game
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void startButtonFunction()
    {
       
       StartCoroutine(waitStartfunc());
    }
   

    IEnumerator waitStartfunc()
    {
        // Yielding the nested enumerator waits for the whole out animation before the tutorial or
        // loading screen opens.
        yield return menuOutAnimation(0.2f);


        

        //tutorial
        if (tutorialInfo == 1)
        {
            tutorial = GameObject.Find("MenuManager").GetComponent<TutorialScript>();
            tutorial.panel.SetActive(true);
            tutorialInfo = 0;
            PlayerPrefs.SetInt("tutorialPref", tutorialInfo);
        }
        else
        {
            loading = GameObject.Find("MenuManager").GetComponent<LoadingScreenScript>();
            loading.panel.SetActive(true);
            loading.loadLevel(1);
        }     
       
    }

    public void highScoreButtonFunc()
    {
        PlayGamesServiceScript.showLeaderboard();
    }

    public void achievementButtonFunc()
    {
        PlayGamesServiceScript.showAchievements();
    }

    public void creditsButtonFunc()
    {
        // Plays the out animation and hides the header items while the credits panel animates in;
        // creditBackButtonFunc reverses each step.
        StartCoroutine(menuOutAnimation(0.2f));
        header.SetActive(false);
        achieve.SetActive(false);
        heighScore.SetActive(false);
        creditsPanel.SetBool("PanelAnim", true);
    }
    public void creditBackButtonFunc()
    {
        creditsPanel.SetBool("PanelAnim", false);
        header.SetActive(true);
        achieve.SetActive(true);
        heighScore.SetActive(true);
        StartCoroutine(menuEntryAnimation(0.2f));
    }
    public void creditEvsarexButtonFunc()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }

    public void optionButtonFunc()
    {
        
        // The warning panel doubles as the options backdrop, which is why warningButtonFunc also
        // closes the options panel.
        warningPanel.SetActive(true);
        optionPanel.SetActive(true);
     // A toggle that is on means that channel is muted: with both flags at 1 both toggles are off,
     // muted sound turns both on, and sound on with music off turns only the music toggle on.
     if(musicToogleInfo==1 && soundToogleInfo==1)
        {
            musicToogleButton.isOn = false;
            soundToogleButton.isOn = false;
        }else if(soundToogleInfo!=1)
        {
            musicToogleButton.isOn = true;
            soundToogleButton.isOn = true;
        }
     else if(soundToogleInfo==1 && musicToogleInfo!=1)
        {
            musicToogleButton.isOn = true;
            soundToogleButton.isOn = false;
        }


    }

    public void musicToogle()
    {
        // isOn means music is muted: playback stops and 0 is stored; otherwise music plays and 1
        // is stored.
        if(musicToogleButton.isOn)
        {
            audioSource.Stop();
            PlayerPrefs.SetInt("musicToogle", 0);
            musicToogleInfo = 0;
        }else
        {
            audioSource.Play();
            PlayerPrefs.SetInt("musicToogle", 1);
            musicToogleInfo = 1;
        }
        
    }

    public void soundToogle()
    {
        // Muting sound pauses the whole AudioListener, so music is shown as muted too and its
        // toggle stays locked until sound is enabled again.
        if(soundToogleButton.isOn)
        {
            AudioListener.pause = true;
            musicToogleButton.interactable = false;
            musicToogleButton.isOn= true;
            PlayerPrefs.SetInt("soundToogle", 0);
            soundToogleInfo = 0;
          
        }
        else
        {
            AudioListener.pause = false;
            musicToogleButton.interactable = true;
            musicToogleButton.isOn = false;
            PlayerPrefs.SetInt("soundToogle", 1);
            soundToogleInfo = 1;

        }
    }

    public void shopButtonFunc()
    {
        shopPanel.SetActive(true);


        ShopScript shopScript = GameObject.Find("MenuManager").GetComponent<ShopScript>();
        shopScript.shopInit();


    }
    public void backButtonFunc()
    {
        backButton.SetActive(false);
        // StartCoroutine runs menuEntryAnimation up to its first wait at once, so its teardown
        // still sees chrSelection as true; clearing the flag before this call would skip that
        // teardown.
        StartCoroutine(menuEntryAnimation(0.2f));
        chrSelection = false;
        // Swaps the browsed model back to the saved one, discarding an unsaved browse.
        callCurrentModel();
    }

    public void buttonAnimation(Animator anim, int i)
    {
        // Value 1 plays a button in and 2 plays it out, as used by the two menu coroutines.
        anim.SetInteger("buttonAnim", i);
    }

    /// <summary>
    /// With delay 0.2 the run button starts at 0.2 s, shop at 0.4 s, options at 0.6 s, credits at
    /// 0.8 s and the last two together at 1.0 s.
    /// </summary>
    IEnumerator menuEntryAnimation(float delay)
    {

        if(chrSelection==true)
        {
            cameraAnim.SetBool("selection", false);
            selectionLeft.SetActive(false);
            selectionRight.SetActive(false);
            selectButton.SetActive(false);
            selectedButton.SetActive(false);
            buyButton.SetActive(false);
            // Restores the label's start pose so the next slide-in in Update begins from the same
            // spot.
            chrNameText.transform.position = new Vector3(-2.5f, 4, 20);
            chrNameText.transform.eulerAngles = new Vector3(0, -90, 0);
            chrNameText.SetActive(false);


            header.SetActive(true);
            achieve.SetActive(true);
            heighScore.SetActive(true);

            menuCoin.transform.parent.gameObject.SetActive(false);
            menuDiamond.transform.parent.gameObject.SetActive(false);
            
        }
        
        
        
            yield return new WaitForSeconds(delay);
            buttonAnimation(runButton, 1);
            yield return new WaitForSeconds(delay);
            buttonAnimation(shopButton, 1);
            yield return new WaitForSeconds(delay);
            buttonAnimation(optButton, 1);
            yield return new WaitForSeconds(delay);
            buttonAnimation(creButton, 1);
            yield return new WaitForSeconds(delay);
            buttonAnimation(hButton, 1);
            buttonAnimation(achieveButton, 1);
      
    }

    IEnumerator menuOutAnimation(float delay)
    {
        // Animates out the run, shop, options and credits buttons at the same spacing as the entry
        // animation.
        yield return new WaitForSeconds(delay);
        buttonAnimation(runButton, 2);
        yield return new WaitForSeconds(delay);
        buttonAnimation(shopButton, 2);
        yield return new WaitForSeconds(delay);
        buttonAnimation(optButton, 2);
        yield return new WaitForSeconds(delay);
        buttonAnimation(creButton, 2);
        

        if (chrSelection==true)
        {
            header.SetActive(false);
            
            achieve.SetActive(false); 
            heighScore.SetActive(false);
            
            cameraAnim.SetBool("selection",true);
            // Gives the camera transition 0.8 s before the arrows, back button and label appear.
            yield return new WaitForSeconds(0.8f);
            
            selectionLeft.SetActive(true);
            selectionRight.SetActive(true);
            backButton.SetActive(true);
            chrNameText.SetActive(true);
            chrNameTextAnim = true;

            menuCoin.transform.parent.gameObject.SetActive(true);
            menuDiamond.transform.parent.gameObject.SetActive(true);

            // cd is rebuilt from the current playerData before the coin and diamond counters are
            // filled.
            cd = new CD(playerData);
            

            menuCoin.text = cd.Coin.ToString();
            
            menuDiamond.text = cd.Diamond.ToString();

            // Sets the name, price and which of select, selected or buy is shown for the model in
            // view.
            chrLockedInfoFunc();
        }

        
    }

    public void playerSelectionFunc()
    {
        chrSelection = true;
        // Selection uses a faster 0.1 s stagger than the main menu.
        StartCoroutine(menuOutAnimation(0.1f));
    }
    public void rightSelectionFunc()
    {
        // Cycles forward and wraps from the last model to 0; the outgoing model is hidden and
        // reset to the spawn point facing 180 degrees so it can walk in again later, and the
        // incoming one starts animation 2 while run lets Update walk it into place.
        if(currentModel<models.Length-1)
        {
            models[currentModel].SetActive(false);
            models[currentModel].transform.position = modelSpawnPoint.transform.position;
            models[currentModel].transform.eulerAngles = new Vector3(0, 180, 0);
            currentModel++;
            models[currentModel].SetActive(true);
            modelsAnim[currentModel].SetInteger("menuModelAnim", 2);
            run = true;
            chrLockedInfoFunc();
            
        }else
        {
            models[currentModel].SetActive(false);
            models[currentModel].transform.position = modelSpawnPoint.transform.position;
            models[currentModel].transform.eulerAngles = new Vector3(0, 180, 0);
            currentModel = 0;
           
            models[currentModel].SetActive(true);
            modelsAnim[currentModel].SetInteger("menuModelAnim", 2);
            run = true;
            chrLockedInfoFunc();
        }
    }

    public void leftSelectionFunc()
    {
        // Mirror of rightSelectionFunc: index 0 wraps to models.Length - 1.
        if(currentModel>0)
        {
            models[currentModel].SetActive(false);
            models[currentModel].transform.position = modelSpawnPoint.transform.position;
            models[currentModel].transform.eulerAngles = new Vector3(0, 180, 0);
            currentModel--;
            
            models[currentModel].SetActive(true);
            modelsAnim[currentModel].SetInteger("menuModelAnim", 2);
            run = true;
            chrLockedInfoFunc();
        }
        else
        {
            models[currentModel].SetActive(false);
            models[currentModel].transform.position = modelSpawnPoint.transform.position;
            models[currentModel].transform.eulerAngles = new Vector3(0, 180, 0);
            currentModel = models.Length-1;
            
            models[currentModel].SetActive(true);
            modelsAnim[currentModel].SetInteger("menuModelAnim", 2);
            run = true;
            chrLockedInfoFunc();
        }
    }

    public void selectButtonFunc()
    {
        // chrLockedInfoFunc shows this button only for unlocked models; the choice is saved at
        // once and also given to TileScript.playerID.
        TileScript.playerID = currentModel;
        selectedModel = currentModel;

        playerData.CurrentModel = selectedModel;

        dataManager.updateData(playerData);

        selectButton.SetActive(false);
        selectedButton.SetActive(true);



    }


    public void buyButtonFunc()
    {
        // Prices here must match those displayed in chrLockedInfoFunc; index 0 and any index above
        // 5 have no case, so nothing is bought.
        switch(currentModel)
        {
            case 1:
                chrSelectionShopFunc(2500, 1);
                break;
            case 2:
                chrSelectionShopFunc(6000, 2);
                break;
            case 3:
                chrSelectionShopFunc(9500, 3);
                break;
            case 4:
                chrSelectionShopFunc(13000, 4);
                break;
            case 5:
                chrSelectionShopFunc(16500, 5);
                break;
        }
    }

    /// <summary>
    /// boughtModel, the model bought, is marked unlocked at its index in chrLockedInfo.
    /// </summary>
    void chrSelectionShopFunc(int coin,int boughtModel)
    {
        // A purchase needs at least the full price: with 3000 coins a 2500 price leaves 500, while
        // with 2000 only the warning shows and nothing is saved.
        if (cd.Coin >= coin)
        {
            cd.Coin -= coin;
            playerData.Coin = cd.Coin;

            menuCoin.text = cd.Coin.ToString();
            
            

            // boughtModel must be a valid index into the unlock string; the edited array is copied
            // back to playerData before saving so both hold the same unlocks.
            chrLockedInfo[boughtModel] = '1';
            playerData.ChrLockedInfo = new string(chrLockedInfo);

            dataManager.updateData(playerData);

            buyButton.SetActive(false);
            selectButton.SetActive(true);

            // Buying the last model also unlocks an achievement by its constant id.
            if(boughtModel==5)
            {
                PlayGamesServiceScript.unlockAchievement("ACHIEVEMENT_KING_OF_GAME_ID");
            }

        }
        else
        {
            warningProgress("Not Enough Coins to unlock this character!");
        }
    }

    public void chrLockedInfoFunc()
    {
        // Every model index needs a character in chrLockedInfo. An owned model that is also saved
        // shows the selected marker, an owned one shows select, and any other character shows buy
        // with its price.
        switch(currentModel)
        {
            case 0:
                chrNameText.GetComponent<TextMesh>().text = "Runner Man";
                break;
            case 1:
                chrNameText.GetComponent<TextMesh>().text = "Runner Girl";
                break;
            case 2:
                chrNameText.GetComponent<TextMesh>().text = "Ninja";
                break;
            case 3:
                chrNameText.GetComponent<TextMesh>().text = "Rock&Run";
                break;
            case 4:
                chrNameText.GetComponent<TextMesh>().text = "Knight";
                break;
            case 5:
                chrNameText.GetComponent<TextMesh>().text = "Casanova Man";
                break;
        }


        if (chrLockedInfo[currentModel] == '1' && currentModel == selectedModel)
        {
            selectButton.SetActive(false);
            selectedButton.SetActive(true);
            buyButton.SetActive(false);
        }
        else if (chrLockedInfo[currentModel] == '1')
        {
            selectButton.SetActive(true);
            selectedButton.SetActive(false);
            buyButton.SetActive(false);
        }
        else
        {
            selectButton.SetActive(false);
            selectedButton.SetActive(false);
            buyButton.SetActive(true);

            switch(currentModel)
            {
                case 1:
                    chrPriceText.text="2500";
                    chrNameText.GetComponent<TextMesh>().text = "Runner Girl";
                    break;
                case 2:
                    chrPriceText.text = "6000";
                    chrNameText.GetComponent<TextMesh>().text = "Ninja";
                    break;
                case 3:
                    chrPriceText.text="9500";
                    chrNameText.GetComponent<TextMesh>().text = "Rock&Run";
                    break;
                case 4:
                    chrPriceText.text = "13000";
                    chrNameText.GetComponent<TextMesh>().text = "Knight";
                    break;
                case 5:
                    chrPriceText.text = "16500";
                    chrNameText.GetComponent<TextMesh>().text = "Casanova Man";
                    break;
            }
        }
      
    }

    void callCurrentModel()
    {
        // Hides the model being browsed and restores its spawn pose before showing selectedModel
        // with animation 2; run makes Update walk it in.
        run = true;
        models[currentModel].SetActive(false);
        models[currentModel].transform.position = modelSpawnPoint.transform.position;
        models[currentModel].transform.eulerAngles = new Vector3(0, 180, 0);
        currentModel = selectedModel;
        models[currentModel].SetActive(true);
        modelsAnim[currentModel].SetInteger("menuModelAnim", 2);
    }
   protected void modelIdle2Anim()
    {
        // Requests idle2 with value 1, but if the animator is already in idle2 the value ends at 0
        // for this call, so a playing idle2 is released back to the base value.
        modelsAnim[currentModel].SetInteger("menuModelAnim", 1);

        if(modelsAnim[currentModel].GetCurrentAnimatorStateInfo(0).IsName("idle2"))
        {
            modelsAnim[currentModel].SetInteger("menuModelAnim", 0);
        }
    }

    public void warningButtonFunc()
    {
        warningPanel.SetActive(false);
        warningText.text = string.Empty;
        // Also closes options, since that screen uses the same panel as its backdrop.
        if(optionPanel.activeSelf)
        {
            optionPanel.SetActive(false);
        }
    }

    public static void warningProgress(string text)
    {
        // Uses the static references bound in Awake, so it must not be called before a MenuScript
        // has woken.
        warningPanel.SetActive(true);
        warningText.text = text;
    }

    /// <summary>
    /// On first launch both keys are missing, so music and sound start enabled; later launches play
    /// music only when both are enabled, and keep a muted sound paused with the music toggle locked.
    /// </summary>
    public void soundInit()
    {
        if(PlayerPrefs.HasKey("musicToogle") && PlayerPrefs.HasKey("soundToogle"))
        {
            soundToogleInfo = PlayerPrefs.GetInt("soundToogle");
            musicToogleInfo = PlayerPrefs.GetInt("musicToogle");

            // With sound on and music off, neither branch runs, so music stays stopped.
            if(musicToogleInfo==1 && soundToogleInfo==1)
            {
                audioSource.Play();
            }
            else if(soundToogleInfo!=1)
            {
                AudioListener.pause = true;
                musicToogleButton.interactable = false;
            }
            
        }else
        {
            // Missing keys are written as 1, so both channels start enabled and the next launch
            // takes the saved path.
            PlayerPrefs.SetInt("soundToogle", 1);
            PlayerPrefs.SetInt("musicToogle", 1);
            soundToogleInfo = PlayerPrefs.GetInt("soundToogle");
            musicToogleInfo = PlayerPrefs.GetInt("musicToogle");
            audioSource.Play();

        }
        
    }

    void tutorialInit()
    {
        if (PlayerPrefs.HasKey("tutorialPref"))
        {
            tutorialInfo = PlayerPrefs.GetInt("tutorialPref");
        }
        else
        {
            // A missing key means first launch; storing 1 makes the next start show the tutorial
            // once.
            PlayerPrefs.SetInt("tutorialPref", 1);
            tutorialInfo = PlayerPrefs.GetInt("tutorialPref");
        }
    }

}
