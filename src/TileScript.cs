/*
 * Builds an endless runner track. It spawns the chosen player model, then lays tiles in a chain,
 * placing each new tile at child 0 of the previous one, and fills each tile with obstacles, coins,
 * diamonds or energy at random child spawn points. Start lays five tiles. After that, other code
 * sets spawnInfo_gs to ask for one more tile, and Update turns each request into a single
 * spawnTile2 call. Update also moves three background objects forward ahead of the player and
 * removes the starting road once. Each tile-5 instance stores its child 5 in a five-slot array
 * that wraps around.
 */
using UnityEngine;

public class TileScript : MonoBehaviour
{
    /// <summary>
    /// Request flag for one more tile. spawnTile2 clears it, so at most one tile is added per
    /// frame.
    /// </summary>
    private bool spawninfo;

    public bool spawnInfo_gs
    {
        get
        {
            return spawninfo;
        }

        set
        {
            spawninfo = value;
        }
    }

    /// <summary>
    /// Pre-rolled tile indices from 0 to 5 used by spawnTile2. currentRandomIndex is the next one
    /// to read, and a fresh array is rolled once all 100 have been used.
    /// </summary>
    private int[] tileRandomArray;
    private int currentRandomIndex;

    /// <summary>
    /// Most recently spawned tile. The next tile is placed at its child 0, so this must be set to
    /// the starting tile before Start runs.
    /// </summary>
    public GameObject currentTile;

    /// <summary>
    /// Needs at least six prefabs because indices 0 to 5 are drawn. Each prefab needs child 0 as
    /// the join point and child 2 holding the spawn points; prefab 5 also needs a child 5.
    /// </summary>
    [Header("Tiles")]
    public GameObject[] tiles;

    [Header("Game Backgrounds")]
    public GameObject[] backgrounds;

    [Space(10)]
    [Header("Destroying GameObjects")]
    public GameObject startingRoadObj;
    public GameObject currentTileObj;
    /// <summary>
    /// Makes Update destroy startingRoadObj and currentTileObj only the first time the player
    /// passes the threshold background.
    /// </summary>
    private bool startingDestroy;

    /// <summary>
    /// Selects the player prefab in characterInstantiateSetup. It is static, so a value set before
    /// this scene loads is still there when Awake runs.
    /// </summary>
    public static int playerID;
    /// <summary>
    /// Stays null if playerID is outside 0 to 5, and in that case Update skips all background
    /// logic.
    /// </summary>
    private GameObject player;
    public Transform playerSpawnPoint;

    /// <summary>
    /// Five-slot buffer holding child 5 of each tile-5 instance; zombieCount is the next slot to
    /// fill. Any array assigned through zombies_gs needs at least five slots.
    /// </summary>
    private GameObject[] zombies;

    public GameObject[] zombies_gs
    {
        get
        {
            return zombies;
        }

        set
        {
            zombies = value;
        }
    }


    private int zombieCount;
    public int zombieCount_gs
    {
        get
        {
            return zombieCount;
        }

        set
        {
            zombieCount = value;
        }
    }

    /// <summary>
    /// Indices used: 0 and 1 for tile-5 objects, 2 for coins, 3 to 6 for diamonds and energy. The
    /// array therefore needs seven entries.
    /// </summary>
    [Header("Spawnning GameObjects")]
    public GameObject[] spawningObj;
    /// <summary>
    /// Shared by spawnTile and spawnTile2 to hold the index of the tile just chosen.
    /// </summary>
    private int randomindex;
    private int randomSpawnPoint1;
    private int randomSpawnPoint2;
    
    public static TileScript instance;

    /// <summary>
    /// The player is spawned here, before any Start, so it exists before the first tiles are laid.
    /// </summary>
    private void Awake()
    {
        characterInstantiateSetup();

        tileRandomArray = tileRandomArrayInstantiateSetup(100);
        currentRandomIndex = 0;

        // Keeps a single instance in the static field; a second TileScript destroys its own
        // GameObject.
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        startingDestroy = true;

        zombieCount = 0;
        // Five slots, matching the zombieCount < 5 checks in both spawn methods.
        zombies = new GameObject[5];

        // Lays the first five tiles in a chain using live random draws rather than the pre-rolled
        // array.
        for (int i = 0; i < 5;i++)
        {
            spawnTile();
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        if (spawninfo)
            spawnTile2();
            

        if (player != null)
        {
            // The middle background is the threshold. After the rotation below, the next
            // background in line becomes the new threshold.
            if (player.transform.position.z > backgrounds[1].transform.position.z)
            {
                if (startingDestroy)
                {
                    startingDestroy = false;
                    // First crossing only: the starting pieces are destroyed 5 and 5.5 seconds
                    // later.
                    Destroy(currentTileObj, 5);
                    Destroy(startingRoadObj, 5.5f);
                }

                // Moves the rear background 71.13 units forward on z, then rotates the array so
                // [A, B, C] becomes [B, C, A] and the moved background is last.
                GameObject temp = backgrounds[2];

                backgrounds[0].transform.position = new Vector3(backgrounds[0].transform.position.x, backgrounds[0].transform.position.y, backgrounds[0].transform.position.z + 71.13f);
                backgrounds[2] = backgrounds[0];
                backgrounds[0] = backgrounds[1];
                backgrounds[1] = temp;
            }
        }
    }



    public void spawnTile()
    {
        // Range with int bounds excludes the upper bound, giving 0 to 5 with equal chance.
        randomindex = UnityEngine.Random.Range(0, 6);
        // Placed at child 0 of the previous tile; the new tile then becomes currentTile for the
        // next call.
        currentTile = Instantiate(tiles[randomindex], currentTile.transform.GetChild(0).position, Quaternion.identity);


        // Runs only while slots remain. Once five are stored, a tile 5 here gets neither obstacles
        // nor a stored entry.
        if (randomindex == 5 && zombieCount < 5)
        {
            t6SpawnObjFunc();
            zombies[zombieCount] = currentTile.transform.GetChild(5).gameObject;
            zombieCount++;
        }

        // Tiles 0 and 3 get coins over 4 points, tile 2 gets coins over 2 points, and tiles 1 and
        // 4 get a diamond or energy over 6 or 4 points.
        if (randomindex == 0)
        {
            coinSpawnFunc(4);
        }
        if (randomindex == 1)
        {
            diamond_energySpawnFunc(6);
        }
        if (randomindex == 2)
        {
            coinSpawnFunc(2);
        }
        if (randomindex == 3)
        {
            coinSpawnFunc(4);
        }
        if (randomindex == 4)
        {
            diamond_energySpawnFunc(4);
        }
    }

    public void spawnTile2()
    {
        if (spawninfo)
        {
            spawninfo = false;

            // Checked before reading because the index is post-incremented. After the 100th read
            // it equals Length, and a fresh array is rolled.
            if (currentRandomIndex == tileRandomArray.Length)
            {
                tileRandomArray = tileRandomArrayInstantiateSetup(100);
                currentRandomIndex = 0;
            }

            randomindex = tileRandomArray[currentRandomIndex++];
            currentTile = Instantiate(tiles[randomindex], currentTile.transform.GetChild(0).position, Quaternion.identity);


            if (randomindex == 5)
            {
                if (zombieCount < 5)
                {
                    spawninfo = false;

                    t6SpawnObjFunc();
                    zombies[zombieCount] = currentTile.transform.GetChild(5).gameObject;
                    zombieCount++;
                }
                else if (zombieCount >= 5)
                {
                    spawninfo = false;

                    // Wraps to slot 0 so the oldest entry is overwritten first. With five stored,
                    // the sixth goes to slot 0 and zombieCount becomes 1. Unlike spawnTile, tile 5
                    // here always gets obstacles.
                    zombieCount = 0;
                    t6SpawnObjFunc();
                    zombies[zombieCount] = currentTile.transform.GetChild(5).gameObject;
                    zombieCount++;
                }

            }
            else if (randomindex != 5)
            {
                spawninfo = false;

                // Same tile-to-pickup mapping as spawnTile.
                if (randomindex == 0)
                {
                    coinSpawnFunc(4);
                }
                if (randomindex == 1)
                {
                    diamond_energySpawnFunc(6);
                }
                if (randomindex == 2)
                {
                    coinSpawnFunc(2);
                }
                if (randomindex == 3)
                {
                    coinSpawnFunc(4);
                }
                if (randomindex == 4)
                {
                    diamond_energySpawnFunc(4);
                }
            }
        }
    }

    public void t6SpawnObjFunc()
    {
        // Picks two different spawn points from 0 to 5, redrawing the second until it differs;
        // child 2 must hold at least six points.
        randomSpawnPoint1 = UnityEngine.Random.Range(0, 6);
        randomSpawnPoint2 = UnityEngine.Random.Range(0, 6);

        while (randomSpawnPoint1 == randomSpawnPoint2)
        {
           randomSpawnPoint2 = UnityEngine.Random.Range(0, 6);
        }

        GameObject oclar = Instantiate(spawningObj[0], currentTile.transform.GetChild(2).transform.GetChild(randomSpawnPoint1).transform.position, Quaternion.Euler(0f, 180f, 0f));
        GameObject araba = Instantiate(spawningObj[1], currentTile.transform.GetChild(2).transform.GetChild(randomSpawnPoint2).transform.position, Quaternion.Euler(0f, 90f, 0f));
        // Both objects become children of the tile so they move and are destroyed with it. Setting
        // the parent keeps their world position.
        araba.transform.parent = currentTile.transform;
        oclar.transform.parent = currentTile.transform;
    }

    public void coinSpawnFunc(int range)
    {
        // range must be at least 2, or the redraw loop never ends. With a range of 2, the two
        // points are 0 and 1 in random order.
        int coinRandomInt1 = UnityEngine.Random.Range(0, range);
        int coinRandomInt2 = UnityEngine.Random.Range(0, range);

        while (coinRandomInt1 == coinRandomInt2)
        {
            coinRandomInt2 = UnityEngine.Random.Range(0, range);
        }

        // Random.value lies in [0, 1], so both coins appear about 40% of the time and otherwise
        // none appear.
        if (Random.value > 0.6)
        {
            GameObject coin1 = Instantiate(spawningObj[2], currentTile.transform.GetChild(2).transform.GetChild(coinRandomInt1).transform.position, Quaternion.Euler(0f, 160f, 0f));
            GameObject coin2 = Instantiate(spawningObj[2], currentTile.transform.GetChild(2).transform.GetChild(coinRandomInt2).transform.position, Quaternion.Euler(0f, 160f, 0f));
            coin1.transform.parent = currentTile.transform;
            coin2.transform.parent = currentTile.transform;
        }

    }

    public void diamond_energySpawnFunc(int range)
    {
        // One point from 0 to range-1; its parity decides which pair of prefabs can appear.
        int diamondRandomInt1 = UnityEngine.Random.Range(0, range);
        bool isInstantiate = true;

        // Each branch makes a new Random.value draw, and the else-if chain spawns at most one
        // object. On an odd point: diamond 3 with 0.2 chance, otherwise energy 5 with 0.8 × 0.25 =
        // 0.2. On an even point: the first two draws still happen but fail on parity, then diamond
        // 4 with 0.3 chance, otherwise energy 6 with 0.7 × 0.35 = 0.245.
        if (Random.value > 0.8 && isInstantiate && diamondRandomInt1 % 2 == 1)
        {
            isInstantiate = false;
            GameObject diamond1 = Instantiate(spawningObj[3], currentTile.transform.GetChild(2).transform.GetChild(diamondRandomInt1).transform.position, Quaternion.Euler(0f, 160f, 0f));
            diamond1.transform.parent = currentTile.transform;
        }
        else if (Random.value > 0.75 && isInstantiate && diamondRandomInt1 % 2 == 1)
        {
            isInstantiate = false;
            GameObject energy1 = Instantiate(spawningObj[5], currentTile.transform.GetChild(2).transform.GetChild(diamondRandomInt1).transform.position, Quaternion.Euler(0f, 160f, 0f));
            energy1.transform.parent = currentTile.transform;
        }
        else if (Random.value > 0.7 && isInstantiate && diamondRandomInt1 % 2 == 0)
        {
            isInstantiate = false;
            // This prefab is also tilted -90 degrees on x.
            GameObject diamond2 = Instantiate(spawningObj[4], currentTile.transform.GetChild(2).transform.GetChild(diamondRandomInt1).transform.position, Quaternion.Euler(-90f, 160f, 0f));
            diamond2.transform.parent = currentTile.transform;

        }
        else if (Random.value > 0.65 && isInstantiate && diamondRandomInt1 % 2 == 0)
        {
            isInstantiate = false;
            GameObject energy2 = Instantiate(spawningObj[6], currentTile.transform.GetChild(2).transform.GetChild(diamondRandomInt1).transform.position, Quaternion.Euler(0f, 160f, 0f));
            energy2.transform.parent = currentTile.transform;
        }
    }

    public void characterInstantiateSetup()
    {
        if (playerID.Equals(null))
        {
            playerID = 0;
        }

        // IDs 0 to 5 load prefabs from Resources by path at run time; any other value leaves
        // player null. playerSpawnPoint must already be assigned, because this runs from Awake.
        if (playerID == 0)
        {
            player = Instantiate(Resources.Load("Prefabs/Player"),
                new Vector3(playerSpawnPoint.position.x, playerSpawnPoint.position.y, playerSpawnPoint.position.z), Quaternion.identity) as GameObject;

        }
        else if (playerID == 1)
        {
            player = Instantiate(Resources.Load("Prefabs/model2"),
                new Vector3(playerSpawnPoint.position.x, playerSpawnPoint.position.y, playerSpawnPoint.position.z), Quaternion.identity) as GameObject;
        }
        else if (playerID == 2)
        {
            player = Instantiate(Resources.Load("Prefabs/model3"),
                new Vector3(playerSpawnPoint.position.x, playerSpawnPoint.position.y, playerSpawnPoint.position.z), Quaternion.identity) as GameObject;
        }
        else if (playerID == 3)
        {
            player = Instantiate(Resources.Load("Prefabs/model4"),
                new Vector3(playerSpawnPoint.position.x, playerSpawnPoint.position.y, playerSpawnPoint.position.z), Quaternion.identity) as GameObject;
        }
        else if (playerID == 4)
        {
            player = Instantiate(Resources.Load("Prefabs/model5"),
                new Vector3(playerSpawnPoint.position.x, playerSpawnPoint.position.y, playerSpawnPoint.position.z), Quaternion.identity) as GameObject;
        }
        else if (playerID == 5)
        {
            player = Instantiate(Resources.Load("Prefabs/model6"),
                new Vector3(playerSpawnPoint.position.x, playerSpawnPoint.position.y, playerSpawnPoint.position.z), Quaternion.identity) as GameObject;
        }
    }

    public int[] tileRandomArrayInstantiateSetup(int size)
    {
        // Values are uniform over 0 to 5, the same range as spawnTile's live draw.
        int[] result = new int[size];

        for (int i = 0; i < size; i++)
            result[i] = UnityEngine.Random.Range(0, 6);

        return result;
    }


}
