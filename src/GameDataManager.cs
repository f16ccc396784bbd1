using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Saves the PlayerData as one object in a file under persistentDataPath and loads it back; with no
/// file yet it makes and saves a new player.
/// </summary>
public class GameDataManager
{
    string filePath = Path.Combine(Application.persistentDataPath, "playerData.dat");

    public PlayerData getPlayerData
    {
        get
        {
            if (!File.Exists(filePath))
            {
                // Model 0 is the only unlocked character at the start.
                updateData(new PlayerData(0, 0, 0, 40f, 5f, 5f, 0d, 0, 0, 0, "100000"));
            }

            using (FileStream file = File.OpenRead(filePath))
            {
                return (PlayerData)new BinaryFormatter().Deserialize(file);
            }
        }
    }

    public void updateData(PlayerData playerData)
    {
        using (FileStream file = File.Create(filePath))
        {
            new BinaryFormatter().Serialize(file, playerData);
        }
    }
}
