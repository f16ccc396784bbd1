// Builds the game's two scenes and its prefabs out of blank placeholders, as the Unity editor's
// scenes would hold them: every object that the scripts find, and every field and button wired.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds every object the menu and game scripts look up, using Obj and the small helpers below.
/// Game hands TileScript the tiles and spawningObj arrays, which only Prefabs fills. Prefabs must
/// therefore have run before scene 1 is built; otherwise TileScript gets null arrays.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These indexes match the ones the scripts load directly: Host.Start loads 0, and GamePanel's
    /// retry button loads 1 while its menu button loads 0.
    /// </summary>
    const int menuScene = 0;
    const int gameScene = 1;

    /// <summary>
    /// Filled once by Prefabs. Every build of scene 1 hands the same two array objects to its new
    /// TileScript.
    /// </summary>
    static GameObject[] tiles;
    static GameObject[] spawningObj;

    public static void Register()
    {
        EngineHost.BuildPrefabs(Prefabs);
        EngineHost.RegisterScene(menuScene, Menu);
        EngineHost.RegisterScene(gameScene, Game);
    }

    /// <summary>
    /// The child first takes its parent's position and then has x, y and z added along world axes.
    /// The values are therefore offsets from the parent that ignore any parent rotation. For
    /// example, "End" under FirstTile, which stands at z 10, with z = 20 lands at world z 30.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject obj = new GameObject(name);
        if (parent != null)
        {
            obj.transform.parent = parent.transform;
            obj.transform.position = parent.transform.position;
        }
        obj.transform.position += new Vector3(x, y, z);
        return obj;
    }

    /// <summary>
    /// Returns the same object so it can wrap a creation call inline. Host's tap skips objects that
    /// are not active in the hierarchy, so a hidden control cannot be pressed until something
    /// activates it.
    /// </summary>
    static GameObject Hidden(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }

    /// <summary>
    /// Returns the Text rather than its object. Callers that need the object reach it through
    /// .gameObject, as LoadingInfoText does.
    /// </summary>
    static Text Label(GameObject parent, string name, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// With a null listener the button does nothing when tapped beyond the frame that Host runs, as
    /// with SelectedButton and itemButton. The GameObject is returned so callers can add an
    /// Animator or a child label.
    /// </summary>
    static GameObject Btn(GameObject parent, string name, UnityAction onClick)
    {
        GameObject obj = Obj(name, parent);
        Button button = obj.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return obj;
    }

    /// <summary>
    /// Host's show prints only images of type Filled, so this is what makes a bar's fill visible in
    /// the text output.
    /// </summary>
    static Image Bar(GameObject parent, string name, float fill)
    {
        Image bar = Obj(name, parent).AddComponent<Image>();
        bar.type = Image.Type.Filled;
        bar.fillAmount = fill;
        return bar;
    }

    /// <summary>
    /// The new value from onValueChanged is dropped, so the handler gets no argument and must read
    /// the toggle's state itself.
    /// </summary>
    static Toggle Switch(GameObject parent, string name, UnityAction onChange)
    {
        Toggle toggle = Obj(name, parent).AddComponent<Toggle>();
        toggle.onValueChanged.AddListener(isOn => onChange());
        return toggle;
    }

    /// <summary>
    /// Center is an offset from the object and size is the full extent. For example, center y 0.75
    /// with height 1.5 covers y 0 to 1.5, so a road's top sits at 1.5.
    /// </summary>
    static BoxCollider Box(GameObject obj, float cx, float cy, float cz, float sx, float sy, float sz, bool trigger)
    {
        BoxCollider box = obj.AddComponent<BoxCollider>();
        box.center = new Vector3(cx, cy, cz);
        box.size = new Vector3(sx, sy, sz);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Names are numbered from 1: a count of 4 gives TutorialImage1 to TutorialImage4.
    /// </summary>
    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite { name = name + (i + 1) };
        }
        return sprites;
    }

    /// <summary>
    /// Scene 0: the menu, its panels, the showcase models and the camera.
    /// </summary>
    static void Menu()
    {
        // All five menu scripts and the AudioSource sit on this one MenuManager object.
        GameObject manager = Obj("MenuManager");
        MenuScript menu = manager.AddComponent<MenuScript>();
        LoadingScreenScript loading = manager.AddComponent<LoadingScreenScript>();
        TutorialScript tutorial = manager.AddComponent<TutorialScript>();
        ShopScript shop = manager.AddComponent<ShopScript>();
        manager.AddComponent<PlayGamesServiceScript>();
        menu.audioSource = manager.AddComponent<AudioSource>();

        GameObject canvas = Obj("Canvas");

        GameObject header = Obj("Header", canvas);
        menu.header = header;
        // For most menu buttons only the Animator is kept in a MenuScript field. HighScore and
        // Achievement keep both their object and their Animator, and CharacterButton is wired but
        // stored nowhere.
        GameObject run = Btn(canvas, "RunButton", menu.startButtonFunction);
        menu.runButton = run.AddComponent<Animator>();
        menu.shopButton = Btn(canvas, "ShopButton", menu.shopButtonFunc).AddComponent<Animator>();
        menu.optButton = Btn(canvas, "OptionButton", menu.optionButtonFunc).AddComponent<Animator>();
        menu.creButton = Btn(canvas, "CreditsButton", menu.creditsButtonFunc).AddComponent<Animator>();
        menu.heighScore = Btn(canvas, "HighScoreButton", menu.highScoreButtonFunc);
        menu.hButton = menu.heighScore.AddComponent<Animator>();
        menu.achieve = Btn(canvas, "AchievementButton", menu.achievementButtonFunc);
        menu.achieveButton = menu.achieve.AddComponent<Animator>();
        Btn(canvas, "CharacterButton", menu.playerSelectionFunc);

        // The character-selection controls start hidden, so at first only the main buttons above
        // can be tapped.
        menu.selectionLeft = Hidden(Btn(canvas, "SelectionLeft", menu.leftSelectionFunc));
        menu.selectionRight = Hidden(Btn(canvas, "SelectionRight", menu.rightSelectionFunc));
        menu.selectButton = Hidden(Btn(canvas, "SelectButton", menu.selectButtonFunc));
        // Show prints this label with its path, Canvas/SelectButton/Text.
        Label(menu.selectButton, "Text", "SELECT");
        menu.selectedButton = Hidden(Btn(canvas, "SelectedButton", null));
        Label(menu.selectedButton, "Text", "SELECTED");
        menu.buyButton = Hidden(Btn(canvas, "BuyButton", menu.buyButtonFunc));
        menu.chrPriceText = Label(menu.buyButton, "PriceText");
        menu.backButton = Hidden(Btn(canvas, "BackButton", menu.backButtonFunc));
        // Only the panel is hidden. The label itself stays active but is not active in the
        // hierarchy, so Show skips it until CoinPanel is shown.
        menu.menuCoin = Label(Hidden(Obj("CoinPanel", canvas)), "CoinText");
        menu.menuDiamond = Label(Hidden(Obj("DiamondPanel", canvas)), "DiamondText");

        // CreditsPanel is not wrapped in Hidden, so it and its two buttons can be tapped from the
        // first frame.
        GameObject credits = Obj("CreditsPanel", canvas);
        menu.creditsPanel = credits.AddComponent<Animator>();
        Btn(credits, "CreditsBackButton", menu.creditBackButtonFunc);
        Btn(credits, "DeveloperButton", menu.creditEvsarexButtonFunc);

        // MenuScript and ShopScript hold the same panel object in their own fields.
        GameObject shopPanel = Hidden(Obj("ShopPanel", canvas));
        menu.shopPanel = shopPanel;
        shop.shopPanel = shopPanel;
        shop.shopGoldText = Label(shopPanel, "ShopGoldText");
        shop.shopDiamondText = Label(shopPanel, "ShopDiamondText");
        shop.ninjaStarShopText = Label(Btn(shopPanel, "NinjaStarButton", shop.ninjaStarFunc), "NinjaStarShopText", "100");
        Btn(shopPanel, "SomeCoinButton", shop.someCoinFunc);
        Btn(shopPanel, "VideoButton", shop.watchVideo);
        GameObject energy = Btn(shopPanel, "EnergyButton", shop.energyFunc);
        GameObject sprint = Btn(shopPanel, "SprintButton", shop.sprintFunc);
        GameObject magnet = Btn(shopPanel, "MagnetButton", shop.magnetFunc);
        shop.energyShopText = Label(energy, "EnergyShopText");
        shop.sprintShopText = Label(sprint, "SprintShopText");
        shop.magnetShopText = Label(magnet, "MagnetShopText");
        // The level labels are in the same order as the three buttons above: energy, sprint,
        // magnet.
        shop.shopItemLvl = new[] { Label(energy, "EnergyLevel"), Label(sprint, "SprintLevel"), Label(magnet, "MagnetLevel") };
        Btn(shopPanel, "ShopBackButton", shop.shopBackButtonFunc);
        // ScPanel is a hidden child of ShopPanel, so it can be seen only when both are active.
        shop.scAnimComp = Hidden(Obj("ScPanel", shopPanel));
        shop.scAnimComp.AddComponent<Animator>();
        shop.scText = Label(shop.scAnimComp, "ScText", "0");
        Btn(shop.scAnimComp, "ScBackButton", shop.scBackButtonFunc);

        GameObject option = Hidden(Obj("OptionPanel", canvas));
        menu.optionPanel = option;
        menu.musicToogleButton = Switch(option, "MusicToggle", menu.musicToogle);
        menu.soundToogleButton = Switch(option, "SoundToggle", menu.soundToogle);

        GameObject loadingPanel = Hidden(Obj("LoadingPanel", canvas));
        loading.panel = loadingPanel;
        loading.progressBar = Bar(loadingPanel, "ProgressBar", 0f);
        loading.gameTips = Label(loadingPanel, "GameTips");
        // Hidden gets the label's object, so loadingInfoText holds a GameObject, and the Animation
        // is added to that same object.
        loading.loadingInfoText = Hidden(Label(loadingPanel, "LoadingInfoText", "Tap to play").gameObject);
        loading.loadingInfoText.AddComponent<Animation>();
        loading.tapButton = Hidden(Btn(loadingPanel, "TapButton", loading.tapButtonFunc));

        GameObject tutorialPanel = Hidden(Obj("TutorialPanel", canvas));
        tutorial.panel = tutorialPanel;
        // The panel opens on the first image and text of each set of four.
        tutorial.images = Sprites("TutorialImage", 4);
        tutorial.texts = Sprites("TutorialText", 4);
        tutorial.tutorialImage = Obj("TutorialImage", tutorialPanel).AddComponent<Image>();
        tutorial.tutorialImage.sprite = tutorial.images[0];
        tutorial.tutorialTextImage = Obj("TutorialTextImage", tutorialPanel).AddComponent<Image>();
        tutorial.tutorialTextImage.sprite = tutorial.texts[0];
        // The left button starts hidden and the right one visible, so the first page can only move
        // forward.
        tutorial.tutoLeftButton = Hidden(Btn(tutorialPanel, "TutoLeftButton", tutorial.leftButtonFunc)).GetComponent<Button>();
        tutorial.tutoRightButton = Btn(tutorialPanel, "TutoRightButton", tutorial.rightButtonFunc).GetComponent<Button>();

        // WarningPanel is not hidden, so its button can be tapped on the menu's first frame.
        GameObject warning = Obj("WarningPanel", canvas);
        Label(Obj("WarningImage", warning), "WarningText");
        Btn(warning, "WarningButton", menu.warningButtonFunc);

        // The camera stands at (0, 5, -5).
        menu.cameraAnim = Obj("Main Camera", null, 0f, 5f, -5f).AddComponent<Animator>();
        // The name text starts hidden and is turned -90 degrees about y.
        GameObject chrName = Hidden(Obj("ChrNameText", null, -2.5f, 4f, 20f));
        chrName.transform.eulerAngles = new Vector3(0f, -90f, 0f);
        chrName.AddComponent<TextMesh>();
        menu.chrNameText = chrName;

        // All six models stand at the spawn point at z 12. Each is turned 180 degrees about y, so
        // it faces toward negative z, where the camera is.
        menu.modelSpawnPoint = Obj("ModelSpawnPoint", null, 0f, 0f, 12f).transform;
        menu.models = new GameObject[6];
        menu.modelsAnim = new Animator[6];
        for (int i = 0; i < 6; i++)
        {
            menu.models[i] = Hidden(Obj("Model" + (i + 1), null, 0f, 0f, 12f));
            menu.models[i].transform.eulerAngles = new Vector3(0f, 180f, 0f);
            menu.modelsAnim[i] = menu.models[i].AddComponent<Animator>();
        }
    }

    /// <summary>
    /// Scene 1: the game UI, the manager scripts, the starting road and first tile, the three
    /// backgrounds with their ground, and the player's spawn point. Road tops stand at y = 1.5.
    /// </summary>
    static void Game()
    {
        // The object names form the path Canvas/GameUI/EnergyBar that Energy finds with
        // GameObject.Find, so renaming any part of it breaks that lookup.
        GameObject canvas = Obj("Canvas");
        GameObject gameUI = Obj("GameUI", canvas);
        GameObject itemUI = Obj("ItemUI", gameUI);
        Obj("springImage", itemUI).AddComponent<Image>().enabled = false;
        Obj("MagnetImage", itemUI).AddComponent<Image>().enabled = false;
        Label(itemUI, "ItemText");
        Label(Btn(gameUI, "itemButton", null), "AmmoText");
        // The bar starts full, matching Energy, which starts at its limit.
        Bar(gameUI, "EnergyBar", 1f);

        GameObject manager = Obj("GameManager");
        TileScript tileScript = manager.AddComponent<TileScript>();
        manager.AddComponent<TimeScript>().timeText = Label(gameUI, "TimeText");
        GamePlayUI gamePlayUI = manager.AddComponent<GamePlayUI>();
        gamePlayUI.audioSource = manager.AddComponent<AudioSource>();
        // Ten clips named Clip0 to Clip9 are made; they carry only a name.
        gamePlayUI.clips = new AudioClip[10];
        for (int i = 0; i < gamePlayUI.clips.Length; i++)
        {
            gamePlayUI.clips[i] = new AudioClip { name = "Clip" + i };
        }
        GamePanel gamePanel = manager.AddComponent<GamePanel>();
        // GamePanel.GameOverPanelFunc activates this panel and fills its three texts. Retry and
        // Menu become tappable only then.
        gamePanel.gameOverPanel = Hidden(Obj("GameOverPanel", gameUI));
        gamePanel.surviveTimeText = Label(gamePanel.gameOverPanel, "SurviveTimeText");
        gamePanel.bestTimeText = Label(gamePanel.gameOverPanel, "BestTimeText");
        gamePanel.numberOfRunText = Label(gamePanel.gameOverPanel, "RunCountText");
        Btn(gamePanel.gameOverPanel, "RetryButton", gamePanel.retryButtonFunc);
        Btn(gamePanel.gameOverPanel, "MenuButton", gamePanel.menuButtonFunc);

        // The box center is 10 ahead of the object. StartingRoad at z -10 therefore covers world z
        // -10 to 10, and FirstTile at z 10 covers 10 to 30. Its End child is at z 30, the far
        // edge. The 9-wide box spans x -4.5 to 4.5.
        GameObject startingRoad = Obj("StartingRoad", null, 0f, 0f, -10f);
        Box(startingRoad, 0f, 0.75f, 10f, 9f, 1.5f, 20f, false);
        GameObject firstTile = Obj("FirstTile", null, 0f, 0f, 10f);
        Box(firstTile, 0f, 0.75f, 10f, 9f, 1.5f, 20f, false);
        Obj("End", firstTile, 0f, 0f, 20f);

        // TileScript moves the last background 71.13 ahead, past the other two.
        tileScript.backgrounds = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each background is placed one third of 71.13 farther: about z 0, 23.71 and 47.42.
            // Its ground box is that same third long, 5 below it, and tagged BgZemin.
            tileScript.backgrounds[i] = Obj("Background" + (i + 1), null, 0f, 0f, 71.13f / 3f * i);
            GameObject ground = Obj("BgZemin", tileScript.backgrounds[i], 0f, -5f, 0f);
            ground.tag = "BgZemin";
            Box(ground, 0f, 0f, 0f, 100f, 1f, 71.13f / 3f, false);
        }

        tileScript.startingRoadObj = startingRoad;
        tileScript.currentTileObj = firstTile;
        // Both of TileScript's current-tile fields start on the same FirstTile object.
        tileScript.currentTile = firstTile;
        tileScript.tiles = tiles;
        tileScript.spawningObj = spawningObj;
        // The spawn point stands at y 1.5, the road top.
        tileScript.playerSpawnPoint = Obj("PlayerSpawnPoint", null, 0f, 1.5f, 0f).transform;
    }

    /// <summary>
    /// The prefabs: six runners, the thrown star, the chasing zombie, six tiles and the seven
    /// objects that tiles spawn.
    /// </summary>
    static void Prefabs()
    {
        // This single star is given to every runner's items array, so all six share one object. It
        // is a 0.5 trigger cube with a Rigidbody.
        GameObject star = Obj("NinjaStarBullet");
        star.tag = "NinjaStar";
        star.AddComponent<Rigidbody>();
        Box(star, 0f, 0f, 0f, 0.5f, 0.5f, 0.5f, true);

        // Each runner is registered as Prefabs/ plus its name, for example Prefabs/model3.
        string[] runners = { "Player", "model2", "model3", "model4", "model5", "model6" };
        foreach (string runner in runners)
        {
            GameObject player = Obj(runner);
            player.tag = "Player";
            CharacterController controller = player.AddComponent<CharacterController>();
            // The controller's center is raised 1 above the object's origin.
            controller.center = new Vector3(0f, 1f, 0f);
            player.AddComponent<Animator>();
            PlayerMovement movement = player.AddComponent<PlayerMovement>();
            movement.playerVel = 10f;
            movement.playerLRvel = 4f;
            movement.playerLRJumpForce = 1f;
            movement.playerJumpForce = 8f;
            movement.gravity = 20f;
            movement.particle = Obj("Particle", player, 0f, 1f, 0f);
            movement.particle.AddComponent<ParticleSystem>();
            PlayerItemsScript items = player.AddComponent<PlayerItemsScript>();
            items.items = new[] { star };
            items.bulletVel = 1500f;
            items.cooldown = 0.5f;
            Obj("Body", player);
            // The runner is built at the origin, so ThrowPoint ends up 1 up and 1.5 ahead of it.
            Obj("ThrowPoint", player, 0f, 1f, 1.5f);
            EngineHost.RegisterResource("Prefabs/" + runner, player);
        }

        // Built without a tile, this zombie stands at the origin at y 0.
        EngineHost.RegisterResource("Prefabs/Zombie", Zombie(null, 0f));

        // By index, 0 and 1 are obstacles tagged Engel, each 2 wide and 1 tall and given an
        // Animator below. Index 2 is a coin, 3 and 4 are diamonds, and 5 and 6 are energy, each 1
        // wide and 2 tall.
        spawningObj = new[]
        {
            Pickup("Barrier", "Engel", 2f, 1f), Pickup("Car", "Engel", 2f, 1f), Pickup("Coin", "Coin", 1f, 2f),
            Pickup("Diamond", "Diamond", 1f, 2f), Pickup("Diamond2", "Diamond", 1f, 2f),
            Pickup("Energy", "Energy", 1f, 2f), Pickup("Energy2", "Energy", 1f, 2f)
        };
        spawningObj[0].AddComponent<Animator>();
        spawningObj[1].AddComponent<Animator>();

        // Entry i gives the pickup for Tile(i+1): Tile2 carries NinjaStar, Tile3 Magnet and Tile4
        // RunPower. Each pickup's name and tag are the same.
        string[] carried = { null, "NinjaStar", "Magnet", "RunPower", null, null };
        tiles = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            tiles[i] = Tile("Tile" + (i + 1), carried[i]);
        }
        // Tile6 alone gets two lamps, at x -4 and 4, and a zombie 17 along the tile on the road
        // top.
        Obj("Lamp", tiles[5], -4f, 1.5f, 3f);
        Obj("Lamp", tiles[5], 4f, 1.5f, 3f);
        Zombie(tiles[5], 17f);
    }

    static GameObject Pickup(string name, string tag, float width, float height)
    {
        // The box is centered at half the height, so its bottom sits on the object. For example,
        // height 2 covers y 0 to 2.
        GameObject pickup = Obj(name);
        pickup.tag = tag;
        Box(pickup, 0f, height / 2f, 0f, width, height, 1f, true);
        return pickup;
    }

    static GameObject Zombie(GameObject tile, float z)
    {
        // On a tile the zombie is raised 1.5 to the road top; alone it stays at y 0. Either way,
        // its trigger box covers y 0 to 2 above the zombie.
        GameObject zombie = Obj("Zombie", tile, 0f, tile == null ? 0f : 1.5f, z);
        zombie.tag = "Zombie";
        zombie.AddComponent<Animator>();
        zombie.AddComponent<Zombie>();
        Box(zombie, 0f, 1f, 0f, 1.5f, 2f, 1f, true);
        return zombie;
    }

    /// <summary>
    /// A road tile 20 long: child 0 its far end, child 1 the "Colliders" trigger near that end,
    /// child 2 six spawn points (three lanes, two rows); some carry a pickup in the middle lane.
    /// </summary>
    static GameObject Tile(string name, string pickup)
    {
        // The tile is built at the origin, so its children's world positions equal their offsets
        // from it.
        GameObject tile = Obj(name);
        Box(tile, 0f, 0.75f, 10f, 9f, 1.5f, 20f, false);
        Obj("End", tile, 0f, 0f, 20f);
        // The trigger covers y 1.5 to 3.5 and z 18 to 19, just before the end at 20.
        GameObject colliders = Obj("Colliders", tile, 0f, 1.5f, 18.5f);
        colliders.tag = "Colliders";
        Box(colliders, 0f, 1f, 0f, 9f, 2f, 1f, true);
        GameObject points = Obj("SpawnPoints", tile, 0f, 1.5f, 0f);
        for (int i = 0; i < 6; i++)
        {
            // i % 3 - 1 gives lanes -1, 0 and 1, which times 3 puts x at -3, 0 and 3. i / 3 gives
            // row 0 or 1, which puts z at 6 or 13. For example, i = 4 gives (0, 1.5, 13).
            Obj("Point" + i, points, (i % 3 - 1) * 3f, 0f, 6f + (i / 3) * 7f);
        }
        if (pickup != null)
        {
            // The pickup is created after End, Colliders and SpawnPoints, so child indexes 0 to 2
            // stay as described.
            GameObject item = Pickup(pickup, pickup, 1f, 2f);
            item.transform.parent = tile.transform;
            // This is an absolute position that depends on the tile standing at the origin: the
            // middle lane, on the road top, ahead of the first spawn row.
            item.transform.position = new Vector3(0f, 1.5f, 2f);
        }
        return tile;
    }
}
