/*
 * Checks the menu scene through Play: first-start defaults, the tutorial and loading flow, buying
 * characters, shop upgrades and trades, audio options, credits, achievements and quitting. Tests
 * tap named buttons in Do scripts, then read back shown text, the saved PlayerData and
 * PlayerPrefs. Replies such as "is not on screen." and "does not respond." are asserted where a
 * tap must not work. A new Play given an earlier Play's Folder starts again on the same save,
 * which is how values kept across a restart are tested.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstStartMakesANewPlayerWithMusicOnAndTheTutorialPending()
    {
        Play play = new Play();

        // A new save holds 40 energy, 5 for both sprint and magnet limits, no best time, kills or
        // runs, and model 0. ChrLockedInfo is 100000, with only the first character unlocked, and
        // the music, sound and tutorial prefs all start at 1 with music playing.
        PlayerData saved = play.Saved;
        Assert.Equal((0, 0, 0, 40f, 5f, 5f), (saved.Coin, saved.Diamond, saved.NinjaStarAmmo, saved.EnergyLimit, saved.RunPowerLimit, saved.MagnetLimit));
        Assert.Equal((0d, 0, 0, 0, "100000"), (saved.BestSurviveTime, saved.KilledZombie, saved.NumberOfRun, saved.CurrentModel, saved.ChrLockedInfo));
        Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("musicToogle"), PlayerPrefs.GetInt("soundToogle"), PlayerPrefs.GetInt("tutorialPref")));
        Assert.Contains("music: playing", play.Do("show"));
    }

    [Fact]
    public void RunButtonPagesTheTutorialOnceThenLoadsTheGameBehindATap()
    {
        Play play = new Play();
        // TutorialScript sits on MenuManager and shows each page through two sprites named with
        // the page number.
        TutorialScript tutorial = GameObject.Find("MenuManager").GetComponent<TutorialScript>();

        // From page 1, right, right, left lands on page 2, as both sprite names show.
        play.Do("tap RunButton\nwait 1\ntap TutoRightButton\ntap TutoRightButton\ntap TutoLeftButton");
        Assert.Equal("TutorialImage2", tutorial.tutorialImage.sprite.name);
        Assert.Equal("TutorialText2", tutorial.tutorialTextImage.sprite.name);
        // Back on page 1, the left button is hidden.
        play.Do("tap TutoLeftButton");
        Assert.Contains("TutoLeftButton is not on screen.", play.Do("tap TutoLeftButton"));
        // Four right taps from page 1 go past the last page, which closes the tutorial and opens
        // the loading panel with a game tip.
        play.Do("tap TutoRightButton\ntap TutoRightButton\ntap TutoRightButton\ntap TutoRightButton\nwait 1");
        Assert.Null(GameObject.Find("Canvas/TutorialPanel"));
        Assert.NotEmpty(play.Shown("Canvas/LoadingPanel/GameTips"));
        // TapButton stays hidden until the progress bar reads 1.000 after 4 s; tapping it then
        // moves from scene 0 to scene 1.
        Assert.Contains("TapButton is not on screen.", play.Do("tap TapButton"));
        play.Do("wait 4");
        Assert.Equal("fill 1.000", play.Shown("Canvas/LoadingPanel/ProgressBar"));
        Assert.Equal(0, EngineHost.SceneIndex);
        play.Do("tap TapButton");
        Assert.Equal(1, EngineHost.SceneIndex);

        // A new Play on the same Folder keeps the saved prefs, so RunButton skips the tutorial
        // this time and goes straight to loading.
        play = new Play(folder: play.Folder);
        // With LoadingStep at 0.0005, the tap still loads scene 1 once 31 s have passed.
        EngineHost.LoadingStep = 0.0005f;
        play.Do("tap RunButton\nwait 1");
        Assert.Null(GameObject.Find("Canvas/TutorialPanel"));
        Assert.NotNull(GameObject.Find("Canvas/LoadingPanel"));
        play.Do("wait 31\ntap TapButton");
        Assert.Equal(1, EngineHost.SceneIndex);
    }

    [Fact]
    public void CharacterSelectionWrapsAroundAndSellsLockedCharactersForCoins()
    {
        // 8000 coins are enough for Runner Girl at 2500 but not for Ninja.
        Play play = new Play(save: data => data.Coin = 8000);

        play.Do("tap CharacterButton\nwait 1.5");
        Assert.Equal("Runner Man", play.Shown("ChrNameText"));
        Assert.Equal("SELECTED", play.Shown("Canvas/SelectedButton/Text"));
        Assert.Equal("8000", play.Shown("Canvas/CoinPanel/CoinText"));
        // Selection wraps: left from the first character shows the sixth, Casanova Man at 16500.
        // Two rights from there pass the first and reach Runner Girl at 2500.
        play.Do("tap SelectionLeft");
        Assert.Equal(("Casanova Man", "16500"), (play.Shown("ChrNameText"), play.Shown("Canvas/BuyButton/PriceText")));
        play.Do("tap SelectionRight\ntap SelectionRight");
        Assert.Equal(("Runner Girl", "2500"), (play.Shown("ChrNameText"), play.Shown("Canvas/BuyButton/PriceText")));

        // Buying takes 8000 - 2500 = 5500 coins and sets the second digit of ChrLockedInfo to 1.
        // Selecting saves CurrentModel 1 and sets TileScript.playerID to 1.
        play.Do("tap BuyButton");
        Assert.Equal("5500", play.Shown("Canvas/CoinPanel/CoinText"));
        play.Do("tap SelectButton");
        Assert.Equal("SELECTED", play.Shown("Canvas/SelectedButton/Text"));
        Assert.Equal((5500, "110000", 1), (play.Saved.Coin, play.Saved.ChrLockedInfo, play.Saved.CurrentModel));
        Assert.Equal(1, TileScript.playerID);

        // Ninja costs more than the 5500 left, so the warning shows and nothing is unlocked.
        play.Do("tap SelectionRight\ntap BuyButton");
        Assert.Equal(("Ninja", "Not Enough Coins to unlock this character!"), (play.Shown("ChrNameText"), play.Shown("Canvas/WarningPanel/WarningImage/WarningText")));
        Assert.Equal("110000", play.Saved.ChrLockedInfo);

        // After going back, the selection arrows are off screen. Reopening shows the selected
        // Runner Girl, not the last character browsed.
        play.Do("tap WarningButton\ntap BackButton\nwait 1");
        Assert.Contains("SelectionLeft is not on screen.", play.Do("tap SelectionLeft"));
        play.Do("tap CharacterButton\nwait 1.5");
        Assert.Equal("Runner Girl", play.Shown("ChrNameText"));
    }

    [Fact]
    public void ShopUpgradesFollowTheirPriceTablesUpToFull()
    {
        // 40100 coins pay for one star at 100 and then every upgrade level, ending at exactly 0.
        Play play = new Play(save: data => data.Coin = 40100);

        play.Do("tap ShopButton");
        // Starting prices are 500 for energy and 200 for sprint and magnet, all at level 1.
        Assert.Equal(("500", "1"), (play.Shown("Canvas/ShopPanel/EnergyButton/EnergyShopText"), play.Shown("Canvas/ShopPanel/EnergyButton/EnergyLevel")));
        Assert.Equal(("200", "200"), (play.Shown("Canvas/ShopPanel/SprintButton/SprintShopText"), play.Shown("Canvas/ShopPanel/MagnetButton/MagnetShopText")));
        play.Do("tap NinjaStarButton");
        Assert.Equal("40000", play.Shown("Canvas/ShopPanel/ShopGoldText"));
        Assert.Equal(1, play.Saved.NinjaStarAmmo);
        // One of each costs 500 + 200 + 200 = 900, so 40000 falls to 39100, and the prices rise to
        // 1000, 400 and 300.
        play.Do("tap EnergyButton\ntap SprintButton\ntap MagnetButton");
        Assert.Equal(("1000", "2"), (play.Shown("Canvas/ShopPanel/EnergyButton/EnergyShopText"), play.Shown("Canvas/ShopPanel/EnergyButton/EnergyLevel")));
        Assert.Equal(("400", "2"), (play.Shown("Canvas/ShopPanel/SprintButton/SprintShopText"), play.Shown("Canvas/ShopPanel/SprintButton/SprintLevel")));
        Assert.Equal(("300", "2"), (play.Shown("Canvas/ShopPanel/MagnetButton/MagnetShopText"), play.Shown("Canvas/ShopPanel/MagnetButton/MagnetLevel")));
        Assert.Equal(39100, play.Saved.Coin);

        // Ten more rounds raise energy from 40 to 130, 10 a level, and sprint and magnet from 5 to
        // 15, 1 a level, spending the remaining 39100 coins. Energy tops out at level 10, sprint
        // and magnet at level 11.
        for (int i = 0; i < 10; i++)
        {
            play.Do("tap EnergyButton\ntap SprintButton\ntap MagnetButton");
        }
        Assert.Equal((130f, 15f, 15f, 0), (play.Saved.EnergyLimit, play.Saved.RunPowerLimit, play.Saved.MagnetLimit, play.Saved.Coin));

        play.Do("tap ShopBackButton\ntap ShopButton");
        // Reopening the shop shows FULL in place of each price.
        Assert.Equal(("FULL", "10"), (play.Shown("Canvas/ShopPanel/EnergyButton/EnergyShopText"), play.Shown("Canvas/ShopPanel/EnergyButton/EnergyLevel")));
        Assert.Equal(("FULL", "11"), (play.Shown("Canvas/ShopPanel/SprintButton/SprintShopText"), play.Shown("Canvas/ShopPanel/SprintButton/SprintLevel")));
        Assert.Equal(("FULL", "11"), (play.Shown("Canvas/ShopPanel/MagnetButton/MagnetShopText"), play.Shown("Canvas/ShopPanel/MagnetButton/MagnetLevel")));
        // With 0 coins, buying a star shows the coins warning.
        play.Do("tap NinjaStarButton");
        Assert.Equal("Not Enough Coins!", play.Shown("Canvas/WarningPanel/WarningImage/WarningText"));
    }

    [Fact]
    public void ShopTradesDiamondsForCoinsAndAWatchedVideoForDiamonds()
    {
        // The coin trade spends 10 diamonds, taking 11 to 1, for a random 250 to 999 coins. With 1
        // diamond left, a second trade is refused.
        Play play = new Play(save: data => data.Diamond = 11);

        play.Do("tap ShopButton\ntap SomeCoinButton");
        int won = int.Parse(play.Shown("Canvas/ShopPanel/ScPanel/ScText"));
        Assert.InRange(won, 250, 999);
        Assert.Equal((won, 1), (play.Saved.Coin, play.Saved.Diamond));
        Assert.Equal(won.ToString(), play.Shown("Canvas/ShopPanel/ShopGoldText"));
        play.Do("tap ScBackButton\ntap SomeCoinButton");
        Assert.Equal("Not Enough Diamonds!", play.Shown("Canvas/WarningPanel/WarningImage/WarningText"));

        // A finished video grants 1 or 2 diamonds and says how many.
        Assert.Contains("played: Finished", play.Do("tap WarningButton\ntap VideoButton"));
        int gained = play.Saved.Diamond - 1;
        Assert.InRange(gained, 1, 2);
        Assert.Equal("You gained " + gained + " diamonds", play.Shown("Canvas/WarningPanel/WarningImage/WarningText"));
        try
        {
            // A skipped video grants none, and an ad that is not ready gives the try-again
            // message.
            Advertisement.Result = ShowResult.Skipped;
            play.Do("tap WarningButton\ntap VideoButton");
            Assert.Equal(1 + gained, play.Saved.Diamond);
            Advertisement.Ready = false;
            play.Do("tap VideoButton");
            Assert.Equal("Please try again later!", play.Shown("Canvas/WarningPanel/WarningImage/WarningText"));
        }
        finally
        {
            // Advertisement.Result and Ready are static, so they are put back for later tests even
            // when an assert above fails.
            Advertisement.Result = ShowResult.Finished;
            Advertisement.Ready = true;
        }
    }

    [Fact]
    public void MusicAndSoundTogglesAreKeptAcrossARestartAndSoundOffLocksMusicOff()
    {
        Play play = new Play();

        play.Do("tap OptionButton");
        // The toggles show the reverse of the prefs: off while music and sound are at 1.
        Assert.Equal(("off", "off"), (play.Shown("Canvas/OptionPanel/MusicToggle"), play.Shown("Canvas/OptionPanel/SoundToggle")));
        // Tapping music stops it and saves musicToogle 0.
        Assert.Contains("music: off", play.Do("tap MusicToggle\nshow"));
        Assert.Equal(0, PlayerPrefs.GetInt("musicToogle"));
        // Tapping music again and then sound pauses audio through AudioListener.pause and saves
        // both prefs at 0. It also turns the music toggle on, and while sound is off the music
        // toggle refuses taps.
        play.Do("tap MusicToggle\ntap SoundToggle");
        Assert.True(AudioListener.pause);
        Assert.Equal(("on", 0, 0), (play.Shown("Canvas/OptionPanel/MusicToggle"), PlayerPrefs.GetInt("musicToogle"), PlayerPrefs.GetInt("soundToogle")));
        Assert.Contains("MusicToggle does not respond.", play.Do("tap MusicToggle"));

        // After a restart on the same folder, music starts off and both toggles show on.
        play = new Play(folder: play.Folder);
        Assert.Contains("music: off", play.Do("show"));
        play.Do("tap OptionButton");
        Assert.Equal(("on", "on"), (play.Shown("Canvas/OptionPanel/MusicToggle"), play.Shown("Canvas/OptionPanel/SoundToggle")));
        // Tapping sound turns the music toggle off as well and shows a warning. Once the warning
        // is closed, music plays and the option panel is gone.
        play.Do("tap SoundToggle");
        Assert.Equal("off", play.Shown("Canvas/OptionPanel/MusicToggle"));
        Assert.Contains("music: playing", play.Do("tap WarningButton\nshow"));
        Assert.Null(GameObject.Find("Canvas/OptionPanel"));
    }

    [Fact]
    public void CreditsOpenLinkToTheDeveloperAndGoBack()
    {
        Play play = new Play();
        // The credits panel opens and closes through its Animator's PanelAnim bool.
        Animator credits = Play.Find<Animator>("Canvas/CreditsPanel");

        play.Do("tap CreditsButton");
        Assert.True(credits.GetBool("PanelAnim"));
        // While credits are open, HighScoreButton is hidden; it is back after CreditsBackButton.
        Assert.Contains("HighScoreButton is not on screen.", play.Do("tap HighScoreButton"));
        // DeveloperButton's reply names the developer's store page it opens.
        Assert.Contains("Opened https://play.google.com/store/apps/developer?id=ExampleStudio", play.Do("tap DeveloperButton"));
        play.Do("tap CreditsBackButton");
        Assert.False(credits.GetBool("PanelAnim"));
        Assert.NotNull(GameObject.Find("Canvas/HighScoreButton"));
    }

    [Fact]
    public void TheSixthCharacterAndTheFiftiethStarUnlockAchievements()
    {
        // 16600 coins buy the sixth character, Casanova Man at 16500, leaving 100 for one star,
        // which takes the stars from 49 to 50. Each of these unlocks one achievement.
        Play play = new Play(save: data => { data.Coin = 16600; data.NinjaStarAmmo = 49; });

        Assert.Contains("Achievements unlocked: none", play.Do("tap AchievementButton"));
        Assert.Contains("Leaderboards: no scores", play.Do("tap HighScoreButton"));
        play.Do("tap CharacterButton\nwait 1.5\ntap SelectionLeft\ntap BuyButton\ntap BackButton\ntap ShopButton\ntap NinjaStarButton");
        Assert.Contains("Achievements unlocked: ACHIEVEMENT_ID_NINJA_STARS, ACHIEVEMENT_KING_OF_GAME_ID", play.Do("tap AchievementButton"));
    }

    [Fact]
    public void EscapeQuitsTheGame()
    {
        Play play = new Play();

        // The escape key quits and sets EngineHost.QuitRequested.
        Assert.Contains("The game quits.", play.Do("key escape"));
        Assert.True(EngineHost.QuitRequested);
    }
}
