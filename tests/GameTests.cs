/*
 * Plays whole runs through Play and checks the runner's motion, the tile stream, pickups,
 * power-ups and each way a run ends. Each test makes a new Play, may edit the saved PlayerData
 * before start, calls StartRun, then advances time, swipes and taps with Do scripts. The checks
 * read live static state such as Play.Runner, TileScript.instance, PlayerMovement.gameOver and
 * Energy.currentEnergy, so each value is the one at the moment of the assert. Times given below
 * are the waits summed since StartRun.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// X, Y and Z go to Play.Runner afresh on each read, so no value is carried over a wait.
    /// </summary>
    static float X
    {
        get { return Play.Runner.transform.position.x; }
    }

    static float Y
    {
        get { return Play.Runner.transform.position.y; }
    }

    static float Z
    {
        get { return Play.Runner.transform.position.z; }
    }

    /// <summary>
    /// Counts only root objects whose name starts with Tile, so objects nested under a tile are
    /// left out even when their names match.
    /// </summary>
    static GameObject[] Tiles
    {
        get { return EngineHost.SceneObjects.Where(o => o.name.StartsWith("Tile") && o.transform.parent == null).ToArray(); }
    }

    [Fact]
    public void TheChosenCharacterRunsAfterASecondOnEndlessTilesWhileTheClockRuns()
    {
        // ChrLockedInfo holds one digit per character, here with the first and third set to 1, and
        // CurrentModel 2 picks the third, so the runner should be the object named model3.
        Play play = new Play(save: data => { data.CurrentModel = 2; data.ChrLockedInfo = "101000"; });

        play.StartRun();
        play.Do("wait 0.9");
        // At 0.9 s the runner has not yet left z 0.
        Assert.Equal(("model3", 0f), (Play.Runner.name, Z));
        play.Do("wait 8");
        // At 8.9 s, roughly 7.9 s of running, a z between 75 and 85 allows about 9.5 to 10.8 units
        // a second.
        Assert.InRange(Z, 75f, 85f);
        // The clock shows minutes, seconds and milliseconds, as in 00:00:000, so 8.9 s begins with
        // 00:08:.
        Assert.StartsWith("00:08:", play.Shown("Canvas/GameUI/TimeText"));
        // Five root tiles remain with the runner near z 80. None starts more than 35 units behind,
        // and the farthest, counted with 20 more units, reaches past 60 ahead, so tiles behind are
        // dropped while new ones are laid ahead.
        Assert.Equal(5, Tiles.Length);
        Assert.True(Tiles.Min(tile => tile.transform.position.z) > Z - 35f);
        Assert.True(Tiles.Max(tile => tile.transform.position.z) + 20f > Z + 60f);
        GameObject[] backgrounds = TileScript.instance.backgrounds;
        // The three backgrounds stay in z order, with the runner between the first two.
        Assert.True(backgrounds[0].transform.position.z < Z && Z < backgrounds[1].transform.position.z);
        Assert.True(backgrounds[1].transform.position.z < backgrounds[2].transform.position.z);
        // The start tile named FirstTile no longer exists by 8.9 s.
        Assert.Null(GameObject.Find("FirstTile"));
    }

    [Fact]
    public void SwipesJumpOneLaneSidewaysOrUpOffTheRoad()
    {
        Play play = new Play();

        play.StartRun();
        // A right swipe at 1.2 s brings x to about 3 within a second, which is one lane's width.
        play.Do("wait 1.2\nswipe right\nwait 1");
        Assert.InRange(X, 2.9f, 3.1f);
        play.Do("swipe up\nwait 0.3");
        // An up swipe lifts the runner above 2.5 within 0.3 s.
        Assert.True(Y > 2.5f);
        play.Do("wait 1");
        // A second later it is back at 1.5, checked to two decimals, which is its height on the
        // road.
        Assert.Equal(1.5f, Y, 2);
    }
}

public class PickupTests
{
    /// <summary>
    /// Returns the fourth child of tile number tile in TileScript.instance.tiles, which the test
    /// moves into the path as a pickup.
    /// </summary>
    static GameObject Pickup(int tile)
    {
        return TileScript.instance.tiles[tile].transform.GetChild(3).gameObject;
    }

    [Fact]
    public void CoinsDiamondsEnergyAndStarsAddToTheRun()
    {
        // EnergyLimit 40 is the energy the run starts with and, as checked below, refills to.
        Play play = new Play(save: data => data.EnergyLimit = 40f);
        play.StartRun();
        play.Do("wait 2.1");
        PlayerItemsScript items = PlayerItemsScript.instance;

        // At 2.1 s three objects are put in the runner's path at growing offsets. Within a second
        // they give 5 coins, 1 diamond and 1 star between them.
        Play.PlaceAhead(TileScript.instance.spawningObj[2]);
        Play.PlaceAhead(TileScript.instance.spawningObj[4], 0f, 6f);
        Play.PlaceAhead(Pickup(1), 0f, 9f);
        play.Do("wait 1");
        Assert.Equal((5, 1, 1), (items.Cd.Coin, items.Cd.Diamond, items.Ammo));

        Play.PlaceAhead(TileScript.instance.spawningObj[5], 0f, 2f);
        play.Do("wait 0.4");
        // At 3.5 s draining has begun, yet spawningObj[5] brings energy back to the full 40.
        Assert.Equal(40f, Energy.currentEnergy);
        play.Do("wait 6");
        Play.PlaceAhead(TileScript.instance.spawningObj[6], 0f, 2f);
        play.Do("wait 0.4");
        // Six seconds later the drain of one unit a second has left 34, and spawningObj[6] adds 5,
        // giving 39.
        Assert.Equal(34f + 5f, Energy.currentEnergy);
    }

    [Fact]
    public void TheMagnetDrawsCoinsFromOtherLanesAndSprintDoublesTheSpeedWithNoHarm()
    {
        Play play = new Play(32);
        play.StartRun();
        PlayerItemsScript items = PlayerItemsScript.instance;

        // At 4.3 s the magnet is active and its item text shows 5, equal to the default
        // MagnetLimit. By 4.8 s it has drawn in 10 coins.
        play.Do("wait 4.3");
        Assert.True(items.MagnetInfo && items.MagnetUIimage.enabled);
        Assert.Equal("5", play.Shown("Canvas/GameUI/ItemUI/ItemText"));
        play.Do("wait 0.5");
        Assert.Equal(10, items.Cd.Coin);

        play.Do("wait 5.9");
        // At 10.7 s the magnet has ended and sprint is on, with Time.timeScale doubled to 2.
        Assert.Equal((2f, true, false), (Time.timeScale, items.RunPowerUIimage.enabled, items.MagnetUIimage.enabled));
        // A barrier placed 8 ahead during sprint leaves gameOver at 1, the value it keeps while a
        // run goes on, so the hit did no harm.
        Play.PlaceAhead(TileScript.instance.spawningObj[0], 0f, 8f);
        play.Do("wait 1");
        Assert.Equal(1, PlayerMovement.gameOver);
        play.Do("wait 2");
        // Two seconds on, sprint is over: the time scale is back to 1 and the item UI is removed.
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("Canvas/GameUI/ItemUI"));
    }
}

public class LossTests
{
    /// <summary>
    /// True when a root object named Zombie has its Zombie component disabled. The tests check this
    /// after the runner has gone down.
    /// </summary>
    static bool ChasingZombie
    {
        get { return EngineHost.SceneObjects.Any(o => o.name == "Zombie" && o.transform.parent == null && !o.GetComponent<Zombie>().enabled); }
    }

    [Fact]
    public void EnergyDrainsASecondTurnsRedAtTenAndAtZeroTheRunnerFalls()
    {
        // With a limit of 12, the bar fill is energy over 12. At 1.1 s it is 0.917, that is 11/12;
        // at 2.1 s it is 0.833, that is 10/12, and at these ten units left the bar also takes
        // color 255,160,160.
        Play play = new Play(save: data => data.EnergyLimit = 12f);

        play.StartRun();
        play.Do("wait 1.1");
        Assert.Equal("fill 0.917", play.Shown("Canvas/GameUI/EnergyBar"));
        play.Do("wait 1");
        Assert.Equal("fill 0.833, color 255,160,160", play.Shown("Canvas/GameUI/EnergyBar"));
        // At 11.9 s gameOver is still 1. At 12.2 s energy is 0, gameOver is 0 and the runner's
        // anim is 3.
        play.Do("wait 9.8");
        Assert.Equal(1, PlayerMovement.gameOver);
        play.Do("wait 0.3");
        Assert.Equal((0f, 0, 3), (Energy.currentEnergy, PlayerMovement.gameOver, Play.Runner.GetComponent<Animator>().GetInteger("anim")));
        Assert.True(ChasingZombie);
    }

    [Fact]
    public void TheStarButtonThrowsAStarThatKillsTheZombieAhead()
    {
        Play play = new Play(24, save: data => data.NinjaStarAmmo = 3);

        play.StartRun();
        // Two taps at 3.4 s leave the ammo text at 2, so only one star is thrown, and the runner
        // keeps x 0.
        play.Do("wait 3.4\ntap itemButton\ntap itemButton");
        Assert.Equal("2", play.Shown("Canvas/GameUI/itemButton/AmmoText"));
        Assert.Equal(0f, Play.Runner.transform.position.x);
        play.Do("wait 1");
        GameObject zombie = TileScript.instance.zombies_gs[0];
        // By 4.4 s one zombie is counted as killed, the first zombie's zombiAnim is 2, and no
        // loose star remains at the scene root.
        Assert.Equal((1, 2), (GamePanel.instance.KilledZombieData, zombie.GetComponent<Animator>().GetInteger("zombiAnim")));
        Assert.DoesNotContain(EngineHost.SceneObjects, o => o.tag == "NinjaStar" && o.transform.parent == null);

        // Taps at 5.0 s and 5.6 s spend the other two stars, after which the button is off screen.
        play.Do("wait 0.6\ntap itemButton\nwait 0.6\ntap itemButton");
        Assert.Contains("itemButton is not on screen.", play.Do("tap itemButton"));
        play.Do("wait 1");
        // The runner then passes more than 3 units beyond the killed zombie while the run goes on.
        Assert.True(Play.Runner.transform.position.z > zombie.transform.position.z + 3f);
        Assert.Equal(1, PlayerMovement.gameOver);

        // An obstacle from spawningObj[1] ends the run, and the save's KilledZombie, 0 for a new
        // player, is now 1.
        Play.PlaceAhead(TileScript.instance.spawningObj[1]);
        play.Do("wait 1.5");
        Assert.Equal(1, play.Saved.KilledZombie);
    }

    [Fact]
    public void AnObstacleEndsTheRunAndTheGameOverPanelShowsAndSavesTheResult()
    {
        // The save starts with 100 coins, 2 diamonds, 1 star, a best time of 1 s, 4 kills and 6
        // runs.
        Play play = new Play(save: data => { data.Coin = 100; data.Diamond = 2; data.NinjaStarAmmo = 1; data.BestSurviveTime = 1.0; data.KilledZombie = 4; data.NumberOfRun = 6; });

        play.StartRun();
        play.Do("wait 3");
        // spawningObj[2] at 3 s adds coins. A barrier at 3.5 s then ends the run: gameOver is 0,
        // the barrier's barrierAnim is set and the runner's anim is 3.
        Play.PlaceAhead(TileScript.instance.spawningObj[2]);
        play.Do("wait 0.5");
        GameObject barrier = Play.PlaceAhead(TileScript.instance.spawningObj[0]);
        play.Do("wait 0.4");
        Assert.Equal((0, true, 3), (PlayerMovement.gameOver, barrier.GetComponent<Animator>().GetBool("barrierAnim"), Play.Runner.GetComponent<Animator>().GetInteger("anim")));
        Assert.True(ChasingZombie);
        // The game-over panel is still absent 1.1 s after the hit and is there by 1.3 s.
        play.Do("wait 0.7");
        Assert.Null(GameObject.Find("Canvas/GameUI/GameOverPanel"));
        play.Do("wait 0.2");
        string time = play.Shown("Canvas/GameUI/TimeText");
        double seconds = TimeScript.instance.calcSurviveTime();
        // Survive time and best time both match the clock text, since the run beats the saved 1 s,
        // and the run count goes from 6 to 7.
        Assert.Equal((time, time, "7"), (play.Shown("Canvas/GameUI/GameOverPanel/SurviveTimeText"), play.Shown("Canvas/GameUI/GameOverPanel/BestTimeText"), play.Shown("Canvas/GameUI/GameOverPanel/RunCountText")));
        PlayerData saved = play.Saved;
        // The save holds 100 plus the 5 coins picked up, unchanged diamonds, stars and kills, the
        // run's seconds as best time, and 7 runs.
        Assert.Equal((105, 2, 1, seconds, 4, 7), (saved.Coin, saved.Diamond, saved.NinjaStarAmmo, saved.BestSurviveTime, saved.KilledZombie, saved.NumberOfRun));

        // Retry starts a new run at once from 00:00:000 and z 0.
        play.Do("tap RetryButton");
        Assert.Equal(("00:00:000", 0f), (play.Shown("Canvas/GameUI/TimeText"), Play.Runner.transform.position.z));
        play.Do("wait 1.5");
        Play.PlaceAhead(TileScript.instance.spawningObj[1], 0f, 2f);
        play.Do("wait 1.5");
        // The second run ends within 3 s, shorter than the first, so the best time stays and the
        // run count reaches 8.
        Assert.Equal((time, "8"), (play.Shown("Canvas/GameUI/GameOverPanel/BestTimeText"), play.Shown("Canvas/GameUI/GameOverPanel/RunCountText")));
        Assert.Equal(seconds, play.Saved.BestSurviveTime);

        play.Do("tap MenuButton");
        // HighScoreButton reports the best time as whole milliseconds under
        // LEADERBOARD_ZOMBIE_RUNNER_ID, so 3.75 s would be sent as 3750.
        Assert.Contains("LEADERBOARD_ZOMBIE_RUNNER_ID: " + (long)System.TimeSpan.FromSeconds(seconds).TotalMilliseconds, play.Do("tap HighScoreButton"));
        play.Do("tap CharacterButton\nwait 1.5");
        // The character screen shows the 105 saved coins.
        Assert.Equal("105", play.Shown("Canvas/CoinPanel/CoinText"));
    }

    [Fact]
    public void AZombieOnTheRoadOrAFallEndsTheRunToo()
    {
        Play play = new Play(11);
        play.StartRun();
        // At 7.7 s a zombie on the road has ended the run, with the runner's anim at 4 rather than
        // the 3 seen for the other losses. A second later that zombie's zombiAnim is 3 and the
        // game-over panel shows.
        play.Do("wait 7.7");
        Assert.Equal((0, 4), (PlayerMovement.gameOver, Play.Runner.GetComponent<Animator>().GetInteger("anim")));
        play.Do("wait 1");
        Assert.Equal(3, TileScript.instance.zombies_gs[0].GetComponent<Animator>().GetInteger("zombiAnim"));
        Assert.NotNull(GameObject.Find("Canvas/GameUI/GameOverPanel"));

        play = new Play();
        play.StartRun();
        // Two left swipes from x 0 take the runner off the road, and by 3.7 s the run is over. A
        // second later the runner is destroyed, so Play.Runner is null, while the panel shows.
        play.Do("wait 1.5\nswipe left\nwait 1\nswipe left\nwait 1.2");
        Assert.Equal(0, PlayerMovement.gameOver);
        play.Do("wait 1");
        Assert.Null(Play.Runner);
        Assert.NotNull(GameObject.Find("Canvas/GameUI/GameOverPanel"));
    }
}
