using UnityEngine;

/// <summary>
/// The game's database work. Other scripts raise its static flags.
/// </summary>
public class DatabaseManager : MonoBehaviour
{
    public static bool loadAllDragonsInfo = false;
    public static bool loadDragonForDuelMinigame = false;
    public static bool dragonForDuelsuccessfulyLoaded = false;
    public static bool updateDragonVariables = false;
    public static bool cancelLoadDragonsFrorMinigames = false;
    public static bool isReloadingData = false;
    public string connectionString = "Server=localhost;Database=minigames;User ID=minigames;Password=minigames";
}
