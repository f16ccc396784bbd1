/*
 * Runs the upgrade shop. shopInit must be called first: it copies the limits from
 * MenuScript.playerData into string keys, builds the CD currency holder and fills the price and
 * level texts from fixed tables. Each buy button looks up the price for the current level and
 * passes it to buyFunc, which checks coins, raises the limit, advances the texts and saves pData
 * through MenuScript.dataManager. Diamonds can also be traded for random coins or earned from a
 * rewarded Unity Ads video. cd and pData are changed side by side so the shown counts and the
 * saved data agree.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ShopScript : MonoBehaviour
{
    //Shop Panel
    [Header("Shop Panel")]
    public GameObject shopPanel;
    public Text shopGoldText;
    public Text shopDiamondText;
    public Text ninjaStarShopText;
    public Text energyShopText;
    public Text sprintShopText;
    public Text magnetShopText;
    /// <summary>
    /// Level labels by index: 0 energy, 1 sprint, 2 magnet.
    /// </summary>
    public Text[] shopItemLvl;

    /// <summary>
    /// Current limits as text, used as switch keys; buyFunc rewrites them after each upgrade so the
    /// next price lookup moves on one level.
    /// </summary>
    string energyString;
    string sprintString;
    string magnetString;

    /// <summary>
    /// pData is the same object as MenuScript.playerData; cd holds the counts on screen, and each
    /// change to cd is copied into pData before saving.
    /// </summary>
    CD cd;
    PlayerData pData;

    //Sc Panel
    [Header("SC Panel")]
    public GameObject scAnimComp;
    public Text scText;

    //Reference
    public void shopInit()
    {
        // A whole-number limit such as 40 becomes the key "40"; a value with no matching case
        // leaves the texts as they were.
        energyString = MenuScript.playerData.EnergyLimit.ToString();
        sprintString = MenuScript.playerData.RunPowerLimit.ToString();
        magnetString = MenuScript.playerData.MagnetLimit.ToString();

        cd = new CD(MenuScript.playerData);
        pData = MenuScript.playerData;

        shopGoldText.text = cd.Coin.ToString();
        shopDiamondText.text = cd.Diamond.ToString();

        // Energy table: level = (limit - 30) / 10 and price = 500 times level, so limit 70 gives
        // level 4 at 2000 coins; 130 is the cap and shows FULL.
        switch (energyString)
        {
            case "40":
                energyShopText.text = "500";
                shopItemLvl[0].text = "1";
                break;

            case "50":
                energyShopText.text = "1000";
                shopItemLvl[0].text = "2";
                break;

            case "60":
                energyShopText.text = "1500";
                shopItemLvl[0].text = "3";
                break;

            case "70":
                energyShopText.text = "2000";
                shopItemLvl[0].text = "4";
                break;

            case "80":
                energyShopText.text = "2500";
                shopItemLvl[0].text = "5";
                break;

            case "90":
                energyShopText.text = "3000";
                shopItemLvl[0].text = "6";
                break;

            case "100":
                energyShopText.text = "3500";
                shopItemLvl[0].text = "7";
                break;

            case "110":
                energyShopText.text = "4000";
                shopItemLvl[0].text = "8";
                break;

            case "120":
                energyShopText.text = "4500";
                shopItemLvl[0].text = "9";
                break;

            case "130":
                energyShopText.text = "FULL";
                shopItemLvl[0].text = "10";
                break;
        }

        // Sprint table: level = limit - 4 and price = 200 times level, so 9 gives level 5 at 1000
        // coins; 15 is the cap.
        switch (sprintString)
        {
            case "5":
                sprintShopText.text = "200";
                shopItemLvl[1].text = "1";
                break;

            case "6":
                sprintShopText.text = "400";
                shopItemLvl[1].text = "2";
                break;

            case "7":
                sprintShopText.text = "600";
                shopItemLvl[1].text = "3";
                break;

            case "8":
                sprintShopText.text = "800";
                shopItemLvl[1].text = "4";
                break;

            case "9":
                sprintShopText.text = "1000";
                shopItemLvl[1].text = "5";
                break;

            case "10":
                sprintShopText.text = "1200";
                shopItemLvl[1].text = "6";
                break;

            case "11":
                sprintShopText.text = "1400";
                shopItemLvl[1].text = "7";
                break;

            case "12":
                sprintShopText.text = "1600";
                shopItemLvl[1].text = "8";
                break;

            case "13":
                sprintShopText.text = "1800";
                shopItemLvl[1].text = "9";
                break;

            case "14":
                sprintShopText.text = "2000";
                shopItemLvl[1].text = "10";
                break;

            case "15":
                sprintShopText.text = "FULL";
                shopItemLvl[1].text = "11";
                break;
        }

        // Magnet table: level = limit - 4 and price = 100 times level + 100, so 9 gives level 5 at
        // 600 coins; 15 is the cap.
        switch (magnetString)
        {
            case "5":
                magnetShopText.text = "200";
                shopItemLvl[2].text = "1";
                break;

            case "6":
                magnetShopText.text = "300";
                shopItemLvl[2].text = "2";
                break;

            case "7":
                magnetShopText.text = "400";
                shopItemLvl[2].text = "3";
                break;

            case "8":
                magnetShopText.text = "500";
                shopItemLvl[2].text = "4";
                break;

            case "9":
                magnetShopText.text = "600";
                shopItemLvl[2].text = "5";
                break;

            case "10":
                magnetShopText.text = "700";
                shopItemLvl[2].text = "6";
                break;

            case "11":
                magnetShopText.text = "800";
                shopItemLvl[2].text = "7";
                break;

            case "12":
                magnetShopText.text = "900";
                shopItemLvl[2].text = "8";
                break;

            case "13":
                magnetShopText.text = "1000";
                shopItemLvl[2].text = "9";
                break;

            case "14":
                magnetShopText.text = "1100";
                shopItemLvl[2].text = "10";
                break;

            case "15":
                magnetShopText.text = "FULL";
                shopItemLvl[2].text = "11";
                break;
        }
    }

    //Buttons
    public void ninjaStarFunc() //0
    {
        // Ninja stars cost a flat 100 coins each and have no cap.
        buyFunc(100, 0);
    }

    public void someCoinFunc()
    {
       
            // Costs 10 diamonds. The warning panel opens with its text box hidden so only the coin
            // animation shows, and scBackButtonFunc undoes this.
            if (cd.Diamond >= 10)
            {
                cd.Diamond -= 10;
                pData.Diamond = cd.Diamond;               
                shopDiamondText.text = cd.Diamond.ToString();

                // The int overload of Random.Range excludes its upper bound, so the prize is 250
                // to 999 coins.
                int rand = Random.Range(250, 1000);

                cd.Coin += rand;
                pData.Coin = cd.Coin;                
                shopGoldText.text = cd.Coin.ToString();

                // Saved at once so the trade is kept after leaving the shop.
                MenuScript.dataManager.updateData(pData);

                MenuScript.warningPanel.SetActive(true);
                MenuScript.warningText.transform.parent.gameObject.SetActive(false);
                scAnimComp.SetActive(true);
                scAnimComp.GetComponent<Animator>().SetBool("someCoinAnim", true);
                scText.text = rand.ToString();
            }
        else
        {
            MenuScript.warningProgress("Not Enough Diamonds!");
        }           
    }

    public void watchVideo() //0
    {
        ShowAd();
    }

    public void energyFunc() //1
    {
        // Prices match the shopInit energy table; there is no case for "130", so at the cap the
        // button does nothing.
        switch (energyString)
        {
            case "40":
                buyFunc(500, 1);
                break;

            case "50":
                buyFunc(1000, 1);
                break;

            case "60":
                buyFunc(1500, 1);
                break;

            case "70":
                buyFunc(2000, 1);
                break;

            case "80":
                buyFunc(2500, 1);
                break;

            case "90":
                buyFunc(3000, 1);
                break;

            case "100":
                buyFunc(3500, 1);
                break;

            case "110":
                buyFunc(4000, 1);
                break;

            case "120":
                buyFunc(4500, 1);
                break;
        }
    }

    public void sprintFunc() //2
    {
        // Prices match the sprint table; at "15" nothing is bought.
        switch (sprintString)
        {
            case "5":
                buyFunc(200, 2);
                break;

            case "6":
                buyFunc(400, 2);
                break;

            case "7":
                buyFunc(600, 2);
                break;

            case "8":
                buyFunc(800, 2);
                break;

            case "9":
                buyFunc(1000, 2);
                break;

            case "10":
                buyFunc(1200, 2);
                break;

            case "11":
                buyFunc(1400, 2);
                break;

            case "12":
                buyFunc(1600, 2);
                break;

            case "13":
                buyFunc(1800, 2);
                break;

            case "14":
                buyFunc(2000, 2);
                break;
        }
    }

    public void magnetFunc() //3
    {
        // Prices match the magnet table; at "15" nothing is bought.
        switch (magnetString)
        {
            case "5":
                buyFunc(200, 3);
                break;

            case "6":
                buyFunc(300, 3);
                break;

            case "7":
                buyFunc(400, 3);
                break;

            case "8":
                buyFunc(500, 3);
                break;

            case "9":
                buyFunc(600, 3);
                break;

            case "10":
                buyFunc(700, 3);
                break;

            case "11":
                buyFunc(800, 3);
                break;

            case "12":
                buyFunc(900, 3);
                break;

            case "13":
                buyFunc(1000, 3);
                break;

            case "14":
                buyFunc(1100, 3);
                break;
        }
    }

    public void shopBackButtonFunc()
    {
        shopPanel.SetActive(false);
    }

    public void scBackButtonFunc()
    {
        scAnimComp.SetActive(false);
        scText.text = "0";
        // Restores the x scale and counter to 0 so the panel starts from the same state the next
        // time it is shown.
        scAnimComp.transform.localScale = new Vector3(0f, 1f, 1f);
        MenuScript.warningText.transform.parent.gameObject.SetActive(true);
        MenuScript.warningPanel.SetActive(false);
    }

    /// <summary>
    /// type is 0 ninja star, 1 energy, 2 run power, 3 magnet. The coin check comes first, so with
    /// enough coins a capped upgrade deducts nothing but pData is still saved and no warning is
    /// shown.
    /// </summary>
    public void buyFunc(int coin, int type) //(0:ninjastar,1:energy,2:runpower,3:magnet)
    {
        if (cd.Coin >= coin)
        {
            if (type == 0)
            {
                cd.Coin -= coin;
                pData.Coin = cd.Coin;
                shopGoldText.text = cd.Coin.ToString();

                pData.NinjaStarAmmo = pData.NinjaStarAmmo + 1;
                // Once ammo reaches 50, the achievement is reported on this purchase and on every
                // later one.
                if (pData.NinjaStarAmmo >= 50)                
                    PlayGamesServiceScript.unlockAchievement("ACHIEVEMENT_ID_NINJA_STARS");                
            }

            if (type == 1)
            {
                // The cap check keeps int.Parse from ever reading the FULL label. Example: at
                // limit 120 the label is 4500; buying sets 130, shows FULL and level 10.
                if (pData.EnergyLimit < 130f)
                {
                    cd.Coin -= coin;
                    pData.Coin = cd.Coin;
                    shopGoldText.text = cd.Coin.ToString();

                    pData.EnergyLimit = pData.EnergyLimit + 10f;
                    // The shown price goes up by the same 500 step the energy table uses, and reads
                    // FULL at the cap.
                    int a = int.Parse(energyShopText.text);
                    a += 500;
                    energyShopText.text = pData.EnergyLimit == 130f ? "FULL" : a.ToString();

                    // Updating the key makes energyFunc charge the next level's price on the next
                    // press.
                    energyString = pData.EnergyLimit.ToString();
                    shopItemLvl[0].text = (int.Parse(shopItemLvl[0].text) + 1).ToString();

                    if (pData.EnergyLimit == 130f)
                        PlayGamesServiceScript.unlockAchievement("ACHIEVEMENT_ID_BIG_TANK");
                }
            }

            if (type == 2)
            {
                // Example: at limit 9 the label 1000 becomes 1200 and level 5 becomes 6, matching
                // the sprint table entry for 10.
                if (pData.RunPowerLimit < 15f)
                {
                    cd.Coin -= coin;
                    pData.Coin = cd.Coin;
                    shopGoldText.text = cd.Coin.ToString();

                    pData.RunPowerLimit = pData.RunPowerLimit + 1f;
                    int a = int.Parse(sprintShopText.text);
                    a += 200;
                    sprintShopText.text = pData.RunPowerLimit == 15f ? "FULL" : a.ToString();

                    sprintString = pData.RunPowerLimit.ToString();
                    shopItemLvl[1].text = (int.Parse(shopItemLvl[1].text) + 1).ToString();
                }
            }

            if (type == 3)
            {
                // The price step is 100; at limit 14 the label 1100 turns to FULL as the limit
                // reaches 15.
                if (pData.MagnetLimit < 15f)
                {
                    cd.Coin -= coin;
                    pData.Coin = cd.Coin;
                    shopGoldText.text = cd.Coin.ToString();

                    pData.MagnetLimit = pData.MagnetLimit + 1f;
                    int a = int.Parse(magnetShopText.text);
                    a += 100;
                    magnetShopText.text = pData.MagnetLimit == 15f ? "FULL" : a.ToString();

                    magnetString = pData.MagnetLimit.ToString();
                    shopItemLvl[2].text = (int.Parse(shopItemLvl[2].text) + 1).ToString();
                }
            }

            // Saves once per call, after whichever branch above ran.
            MenuScript.dataManager.updateData(pData);
        }
        else
        {
            MenuScript.warningProgress("Not Enough Coins!");
        }
    }

    public void ShowAd()
    {
        // Shows the rewardedVideo placement only when Unity Ads reports it ready; otherwise it
        // asks the player to retry.
        if (Advertisement.IsReady())
        {
            // The outcome arrives later in HandleAdResult.
            var options = new ShowOptions { resultCallback = HandleAdResult };

            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            MenuScript.warningProgress("Please try again later!");
        }
    }

    private void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                //You did finish the video!
                int rand = UnityEngine.Random.Range(1, 3);

                cd.Diamond += rand;
                pData.Diamond = cd.Diamond;
                shopDiamondText.text = cd.Diamond.ToString();

                MenuScript.dataManager.updateData(pData);

                MenuScript.warningProgress("You gained " + rand + " diamonds");
                break;

            // Skipped or failed videos grant nothing.
            case ShowResult.Skipped:
                //Video got skipped
                break;

            case ShowResult.Failed:
                //Video errored on play
                break;
        }
    }
}
