/*
 * Holds the state passed between scripts and database loads, in static fields that every script
 * reads and writes directly. DatabaseManager fills the player fields, the duel move table and the
 * stage lists from the database. The six-slot arrays hold the dragons placed in a minigame, and
 * the opponent fields hold the duel opponent read for slot 0. Lists and arrays of one group are
 * parallel: the same index describes the same dragon in each.
 */
using System.Collections.Generic;

/// <summary>
/// The game's data shared between scripts: the signed-in player's dragon, the stored dragons of the
/// player's stage, the six minigame slots (slot 2 is the player) and the duel opponent.
/// </summary>
public class DataStorage
{
    /// <summary>
    /// Set by the host before the first frame. DatabaseManager's loads use it to find the player's
    /// row and to leave the player out of the stage lists.
    /// </summary>
    public static int userID;
    public static string dragonName;
    public static int dragonLevel;
    /// <summary>
    /// This field, and no other, is written back to the database when
    /// DatabaseManager.updateDragonVariables is raised.
    /// </summary>
    public static int dragonEnergy;
    public static int dragonStamina;
    public static int dragonHealth;
    public static int powerExp;
    public static int runExp;
    public static int runLevel;
    public static int flyLevel;
    public static int swimLevel;
    public static int dragonType;
    // Colours are "color_index" strings.
    public static string firstMatColor;
    public static string secondMatColor;
    public static string thirdMatColor;
    public static string fourthMatColor;
    public static int dragonEyeMaterialIndex;
    public static int totalExp;
    /// <summary>
    /// Read from the player's row in Start. LoadAllDragonsInfo selects the other dragons that have
    /// this same stage value.
    /// </summary>
    public static int miniGameStage;
    // Ground, water and air; "30:00:00" means no record saved.
    public static string[] userMinigamesRecordTimes = new string[3];
    /// <summary>
    /// Filled with the lowest value of each record column over all dragons, the player included.
    /// </summary>
    public static string[] globalMinigamesRecordTimes = new string[3];
    /// <summary>
    /// Indexed by the move's database id, so every move id must lie from 0 to 19. Entries with no
    /// row stay null.
    /// </summary>
    public static DuelMove[] dragonDuelMoves = new DuelMove[20];
    /// <summary>
    /// The move ids the player has, in ascending order, cleared and refilled in place by each load.
    /// </summary>
    public static List<int> dragonAvailableDuelMoves = new List<int>();
    public static List<int> dragonAvailableDuelMovesDamage = new List<int>();

    /// <summary>
    /// The other dragons of the player's stage, one list per column. LoadAllDragonsInfo clears and
    /// refills all of them together, so an index stays aligned across the lists.
    /// </summary>
    public static List<int> dragonsSimilarStageDatabaseID = new List<int>();
    public static List<string> dragonsSimilarStageNames = new List<string>();
    public static List<int> dragonsSimilarStageLevel = new List<int>();
    public static List<int> dragonsSimilarStageStamina = new List<int>();
    public static List<int> dragonsSimilarStageRunLevel = new List<int>();
    public static List<int> dragonsSimilarStageFlyLevel = new List<int>();
    public static List<int> dragonsSimilarStageSwimLevel = new List<int>();
    public static List<string> dragonsSimilarStageFirstMatColor = new List<string>();
    public static List<string> dragonsSimilarStageSecondMatColor = new List<string>();
    public static List<string> dragonsSimilarStageThirdMatColor = new List<string>();
    public static List<string> dragonsSimilarStageFourthMatColor = new List<string>();
    public static List<int> dragonsSimilarStageEyesMaterialIndex = new List<int>();
    public static List<int> dragonsSimilarStageDragonType = new List<int>();
    public static List<int> dragonsSimilarStageTotalExp = new List<int>();
    /// <summary>
    /// Holds the same ids as dragonsSimilarStageDatabaseID right after a load. The tests compare it
    /// with the opponent manager's list after a cancel.
    /// </summary>
    public static List<int> availableDragonsForDuelID = new List<int>();

    /// <summary>
    /// The six slot arrays are parallel by slot. LoadDragonForDuelMinigame reads slot 0 as the duel
    /// opponent's id.
    /// </summary>
    public static int[] dragonsForMinigamesDatabaseID = new int[6];
    public static string[] dragonsForMinigamesNames = new string[6];
    public static int[] dragonsForMinigamesLevel = new int[6];
    public static int[] dragonsForMinigamesStamina = new int[6];
    public static int[] dragonsForMinigamesRunLevel = new int[6];
    public static int[] dragonsForMinigamesFlyLevel = new int[6];
    public static int[] dragonsForMinigamesSwimLevel = new int[6];
    public static int[] dragonsForMinigamesDragonType = new int[6];
    public static string[] firstsMatColorForMinigames = new string[6];
    public static string[] secondsMatColorForMinigames = new string[6];
    public static string[] thirdsMatColorForMinigames = new string[6];
    public static string[] fourthsMatColorForMinigames = new string[6];
    public static int[] eyesMaterialIndexForMinigames = new int[6];
    public static int[] dragonsForMinigamesTotalExp = new int[6];

    /// <summary>
    /// Read from slot 0's row: health, plus the power and run points taken from power_exp and
    /// run_exp.
    /// </summary>
    public static int opponentDragonHealthPoints;
    public static int opponentDragonPowerPoints;
    public static int opponentDragonRunPoints;
    /// <summary>
    /// Cleared and refilled in ascending id order by each duel load, so no move from an earlier
    /// opponent remains.
    /// </summary>
    public static List<int> opponentDragonForDuelAvailableDuelMoves = new List<int>();
}
