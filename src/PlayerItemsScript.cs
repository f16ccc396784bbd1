/*
 * Handles the runner's in-run items: throwing ninja stars with ammo and a cooldown, the timed
 * sprint and magnet effects, and saving run results to player data. Awake loads saved data, finds
 * the UI by hierarchy path, wires the fire button and registers itself as the static instance
 * unless one exists; Update then advances energy and both timed effects each frame. The sprint and
 * magnet share one item UI slot and count whole seconds of TimeScript.instance.Timer from a start
 * time written through their OldTime properties.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerItemsScript : MonoBehaviour {
  

  
    Transform bulletSpawnPoint;
    public GameObject[] items;
    int itemid;
    public float bulletVel;
    int ammo;
    Text ammoText;
    public float cooldown;
    bool canFire;
    GameObject fireButton;

    GameDataManager dataManager;
    PlayerData playerData;

    Energy energy;
    
    CD cd;

    Image runPowerUIimage;
    bool runPowerTime;
    float runPower_CurrentTime;
    float runPower_oldTime;
    float runPowerTimeLimit;

    Image magnetUIimage;
    bool magnetTime;
    float magnet_CurrentTime;
    float magnet_oldTime;
    float magnetTimeLimit;


    GameObject itemUIimage;
    Text itemUItext;

    /// <summary>
    /// A second copy destroys its own GameObject in Awake, leaving the first one as instance.
    /// </summary>
    public static PlayerItemsScript instance;

    private void Awake()
    {
        
      
        dataManager = new GameDataManager();
        playerData = dataManager.getPlayerData;
        energy = new Energy(playerData.EnergyLimit);
        cd = new CD(playerData.Coin,playerData.Diamond);

        runPowerUIimage = GameObject.Find("Canvas/GameUI/ItemUI/springImage").GetComponent<Image>();
        runPowerTimeLimit = playerData.RunPowerLimit;


        magnetUIimage= GameObject.Find("Canvas/GameUI/ItemUI/MagnetImage").GetComponent<Image>();
        magnetTimeLimit = playerData.MagnetLimit;
     
        itemUIimage = GameObject.Find("Canvas/GameUI/ItemUI");
        itemUItext = itemUIimage.GetComponentInChildren<Text>();
        itemUIimage.SetActive(false);

        ammo = playerData.NinjaStarAmmo;
        // The spawn point is the third child of this object, so the child order matters.
        bulletSpawnPoint = gameObject.transform.GetChild(2).transform;
        // 1 is the only value fireItem acts on; fire sets it to 0 once ammo is spent.
        itemid = 1;

        fireButton = GameObject.Find("Canvas/GameUI/itemButton");
        ammoText = fireButton.GetComponentInChildren<Text>();
        ammoText.text = ammo.ToString();
        fireButton.GetComponent<Button>().onClick.AddListener(() => { fireItem(); });



        // The fire button is only shown while there is ammo to throw.
        if (ammo > 0)
        {
            fireButton.SetActive(true);
        }
        else
        {
            fireButton.SetActive(false);
        }

        if(instance!=null)
        {
            Destroy(gameObject);
        }else
        {
            instance=this;
        }
    }


    void Start () {

        GamePanel.instance.BestSurviveTime = playerData.BestSurviveTime;
        GamePanel.instance.KilledZombieData = playerData.KilledZombie;
        GamePanel.instance.NumberOfRunData = playerData.NumberOfRun;

    }
	
	
	void Update ()
    {

        // Energy receives the current second count each frame before it updates.
        energy.CurrentTime = TimeScript.instance.Second;
        energy.EnergyFunc();
        RunPowerFunc();
        magnetFunc();
	}

    public int Ammo
    {
        get { return ammo; }
        set { ammo = value; }
    }

    public int ItemID
    {
        get { return itemid; }
        set { itemid = value; }
    }

    public GameObject fireButton_gs
    {
        get { return fireButton; }
    }
    public void updateData()
    {
        // Coins, diamonds, ammo and the run statistics held by GamePanel are all copied into
        // playerData before the single save call.
        playerData.Coin = cd.Coin;
        playerData.Diamond = cd.Diamond;
        playerData.NinjaStarAmmo = ammo;

        playerData.BestSurviveTime = GamePanel.instance.BestSurviveTime;
        playerData.KilledZombie = GamePanel.instance.KilledZombieData;
        playerData.NumberOfRun = GamePanel.instance.NumberOfRunData;
        dataManager.updateData(playerData);
    }

    public PlayerData Data
    {
        get { return playerData; }
    }

    public Energy Energy
    {
        get { return energy; }
    }

    public CD Cd
    {
        get { return cd; }
    }


    public void fireItem()
    {
        if (itemid == 1)
        {
            fire(items[0]);
        }
    }

    void fire(GameObject item)
    {

        if (ammo > 0)
        {
            // canFire is true while cooling down: a shot sets it and coolDownFunc clears it after
            // cooldown seconds, so taps in between are ignored.
            if (canFire == false)
            {
                canFire = true;


                // The star spawns with identity rotation, so the force pushes it along world +z by
                // bulletVel, and it is removed after 1 s.
                GameObject obj = Instantiate(item, new Vector3(bulletSpawnPoint.position.x, bulletSpawnPoint.position.y, bulletSpawnPoint.position.z), Quaternion.identity);
                obj.GetComponent<Rigidbody>().AddForce(obj.transform.forward * bulletVel);
                Destroy(obj, 1f);
                ammo--;
                if (ammo == 0)
                {
                    fireButton.SetActive(false);
                }
                ammoText.text = ammo.ToString();
                Invoke("coolDownFunc", cooldown);


            }

        }
        else
        {
            // Firing with no ammo turns the item off for fireItem and hides the button.
            itemid = 0;
            fireButton.SetActive(false);
        }
    }

    void coolDownFunc()
    {

        canFire = false;
    }




    public float RunPowerOldTime
    {
        get { return runPower_oldTime; }
        set { runPower_oldTime = value; }
    }
    public float RunPowerCurrentTime
    {
        get { return runPower_CurrentTime; }
        set { runPower_CurrentTime = value; }
    }
    public bool RunPowerInfo
    {
        get { return runPowerTime; }
        set { runPowerTime = value; }
    }
   

    public void RunPowerFunc()
    {
        // Elapsed time is whole seconds since runPower_oldTime; with limit 10, start 25 and Timer
        // 31.7, current is 31 and 4 is shown, and at Timer 35 elapsed reaches 10 and the sprint
        // ends.
        if(runPowerTime==true && PlayerMovement.gameOver==1)
        {
            runPower_CurrentTime = Mathf.FloorToInt(TimeScript.instance.Timer);
            if (runPowerUIimage.enabled)
                itemUItext.text = (runPowerTimeLimit-(runPower_CurrentTime - runPower_oldTime)).ToString();
            if ((runPower_CurrentTime - runPower_oldTime) >= runPowerTimeLimit)
             {
                    runPowerTime = false;
                    Time.timeScale = 1;
                    runPower_oldTime = 0;
                    runPower_CurrentTime = 0;
                    runPowerUIimage.enabled = false;
                    // The shared slot stays for a magnet that is still running.
                    magnetUIimage.enabled = magnetTime;
                    itemUIimage.SetActive(magnetTime);
             }
           
           

        }else
        {
            // Whenever the sprint is off or gameOver is not 1, timeScale is reset to 1 every
            // frame.
            Time.timeScale = 1;
        }
    }



    public float MagnetOldTime
    {
        get { return magnet_oldTime; }
        set { magnet_oldTime = value; }
    }
    public float MagnetCurrentTime
    {
        get { return magnet_CurrentTime; }
        set { magnet_CurrentTime = value; }
    }
    public bool MagnetInfo
    {
        get { return magnetTime; }
        set { magnetTime = value; }
    }
    public void magnetFunc()
    {
        if (magnetTime == true && PlayerMovement.gameOver==1)
        {
            // Timed the same way as the sprint; the coin search runs over every Coin-tagged object
            // each frame, pulling those within 6 units at 20 units per second.
            magnet_CurrentTime = Mathf.FloorToInt(TimeScript.instance.Timer);
            if (magnetUIimage.enabled)
                itemUItext.text = (magnetTimeLimit - (magnet_CurrentTime - magnet_oldTime)).ToString();
            // Coins within a few units move to the runner, which collects them as it touches them.
            foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin"))
            {
                if (Vector3.Distance(coin.transform.position, transform.position) < 6f)
                    coin.transform.position = Vector3.MoveTowards(coin.transform.position, transform.position, 20f * Time.deltaTime);
            }
            if ((magnet_CurrentTime - magnet_oldTime) >= magnetTimeLimit)
            {
                magnetTime = false;
                magnet_CurrentTime = 0;
                magnet_oldTime = 0;
                magnetUIimage.enabled = false;
                // Ending hands the shared slot back to the sprint if it is still running.
                runPowerUIimage.enabled = runPowerTime;
                itemUIimage.SetActive(runPowerTime);

            }
           
        }
        else
        {
            return;
        }
    }

    public GameObject ItemUIimage
    {
        get { return itemUIimage; }
    }

    public Image RunPowerUIimage
    {
        get { return runPowerUIimage; }
    }

    public Image MagnetUIimage
    {
        get { return magnetUIimage; }
    }
}
