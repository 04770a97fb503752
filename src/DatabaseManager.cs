/*
 * Copies database rows into DataStorage and writes the player's energy back. All of this goes
 * through Query, which opens a connection for one statement, binds the given values as @p0, @p1
 * and so on, and passes each row to a callback. The loads in Start run in a fixed order because
 * the stage lookup needs the stage read from the player's row. Flag-driven work runs synchronously
 * inside Update, so a frame that handles a flag does not end until its queries finish.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using UnityEngine;

/// <summary>
/// The game's database work on MariaDB. Start loads the signed-in player and the dragons of its
/// stage; other scripts raise the static flags, and Update does the work on the next frame and
/// resets each flag.
/// </summary>
public class DatabaseManager : MonoBehaviour
{
    public static bool loadAllDragonsInfo = false;
    public static bool loadDragonForDuelMinigame = false;
    /// <summary>
    /// Raised after every duel load, even when slot 0 matched no row. No code in this class clears
    /// it.
    /// </summary>
    public static bool dragonForDuelsuccessfulyLoaded = false;
    public static bool updateDragonVariables = false;
    public static bool cancelLoadDragonsFrorMinigames = false;
    public static bool isReloadingData = false;
    /// <summary>
    /// The tests' helper also reads this, so the tests and the game reach the same database.
    /// </summary>
    public string connectionString = "Server=localhost;Database=minigames;User ID=minigames;Password=minigames";

    void Start()
    {
        // This must come first. The stage lookup uses DataStorage.miniGameStage, which is set from
        // the player's row; run earlier, it would use 0 or the previous player's stage.
        LoadPlayerDragon();
        LoadAllDragonsInfo();
    }

    void Update()
    {
        // A cancel drops the reload that is still waiting.
        if (cancelLoadDragonsFrorMinigames == true)
        {
            // This is checked ahead of the reload flag, so a reload raised in the same frame as
            // the cancel is dropped too. A reload that has already run is not undone.
            cancelLoadDragonsFrorMinigames = false;
            loadAllDragonsInfo = false;
        }
        if (loadAllDragonsInfo == true)
        {
            // Each flag is cleared before its work, so if the query throws, the flag is already
            // down and the work is not retried on later frames.
            loadAllDragonsInfo = false;
            LoadAllDragonsInfo();
        }
        if (loadDragonForDuelMinigame == true)
        {
            loadDragonForDuelMinigame = false;
            LoadDragonForDuelMinigame();
        }
        if (updateDragonVariables == true)
        {
            updateDragonVariables = false;
            // The callback ignores rows; ExecuteReader still runs the UPDATE, which returns none.
            Query("UPDATE dragons SET energy = @p0 WHERE id = @p1", reader => { }, DataStorage.dragonEnergy, DataStorage.userID);
        }
    }

    /// <summary>
    /// The player's dragon, its stage and records, the lowest record of all dragons, the 20 duel
    /// moves and the moves the player has.
    /// </summary>
    void LoadPlayerDragon()
    {
        // If no row matches userID, the callback never runs and every player field keeps its
        // previous value.
        Query("SELECT * FROM dragons WHERE id = @p0", reader =>
        {
            DataStorage.dragonName = reader.GetString("name");
            DataStorage.dragonLevel = reader.GetInt32("level");
            DataStorage.dragonEnergy = reader.GetInt32("energy");
            DataStorage.dragonStamina = reader.GetInt32("stamina");
            DataStorage.dragonHealth = reader.GetInt32("health");
            DataStorage.powerExp = reader.GetInt32("power_exp");
            DataStorage.runExp = reader.GetInt32("run_exp");
            DataStorage.runLevel = reader.GetInt32("run_level");
            DataStorage.flyLevel = reader.GetInt32("fly_level");
            DataStorage.swimLevel = reader.GetInt32("swim_level");
            DataStorage.dragonType = reader.GetInt32("dragon_type");
            DataStorage.firstMatColor = reader.GetString("first_mat_color");
            DataStorage.secondMatColor = reader.GetString("second_mat_color");
            DataStorage.thirdMatColor = reader.GetString("third_mat_color");
            DataStorage.fourthMatColor = reader.GetString("fourth_mat_color");
            DataStorage.dragonEyeMaterialIndex = reader.GetInt32("eye_material_index");
            DataStorage.totalExp = reader.GetInt32("total_exp");
            DataStorage.miniGameStage = reader.GetInt32("stage");
            DataStorage.userMinigamesRecordTimes = new[] { reader.GetString("run_record"), reader.GetString("swim_record"), reader.GetString("fly_record") };
        }, DataStorage.userID);
        // An aggregate with no WHERE clause gives one row, taken over all dragons including the
        // player.
        Query("SELECT MIN(run_record), MIN(swim_record), MIN(fly_record) FROM dragons", reader =>
        {
            DataStorage.globalMinigamesRecordTimes = new[] { reader.GetString(0), reader.GetString(1), reader.GetString(2) };
        });
        Query("SELECT * FROM duel_moves", reader =>
        {
            // The entry is stored at the move's id, so a move id of 20 or more throws
            // IndexOutOfRangeException.
            DataStorage.dragonDuelMoves[reader.GetInt32("id")] = new DuelMove
            {
                Name = reader.GetString("name"),
                BaseDamage = reader.GetInt32("base_damage"),
                Level = reader.GetInt32("level"),
                Accuracy = reader.GetInt32("accuracy"),
                Element = reader.GetString("element")
            };
        });
        // The player's owned moves are loaded last, after the table they index into is filled.
        LoadDuelMoves(DataStorage.userID, DataStorage.dragonAvailableDuelMoves);
    }

    /// <summary>
    /// Every other dragon of the player's stage.
    /// </summary>
    void LoadAllDragonsInfo()
    {
        // Every list is cleared first so a reload replaces the previous contents instead of
        // appending, which keeps all the lists the same length.
        DataStorage.dragonsSimilarStageDatabaseID.Clear();
        DataStorage.dragonsSimilarStageNames.Clear();
        DataStorage.dragonsSimilarStageLevel.Clear();
        DataStorage.dragonsSimilarStageStamina.Clear();
        DataStorage.dragonsSimilarStageRunLevel.Clear();
        DataStorage.dragonsSimilarStageFlyLevel.Clear();
        DataStorage.dragonsSimilarStageSwimLevel.Clear();
        DataStorage.dragonsSimilarStageFirstMatColor.Clear();
        DataStorage.dragonsSimilarStageSecondMatColor.Clear();
        DataStorage.dragonsSimilarStageThirdMatColor.Clear();
        DataStorage.dragonsSimilarStageFourthMatColor.Clear();
        DataStorage.dragonsSimilarStageEyesMaterialIndex.Clear();
        DataStorage.dragonsSimilarStageDragonType.Clear();
        DataStorage.dragonsSimilarStageTotalExp.Clear();
        DataStorage.availableDragonsForDuelID.Clear();
        // id <> userID leaves the player out. A stage with no other dragons leaves every list
        // empty.
        Query("SELECT * FROM dragons WHERE stage = @p0 AND id <> @p1", reader =>
        {
            DataStorage.dragonsSimilarStageDatabaseID.Add(reader.GetInt32("id"));
            DataStorage.dragonsSimilarStageNames.Add(reader.GetString("name"));
            DataStorage.dragonsSimilarStageLevel.Add(reader.GetInt32("level"));
            DataStorage.dragonsSimilarStageStamina.Add(reader.GetInt32("stamina"));
            DataStorage.dragonsSimilarStageRunLevel.Add(reader.GetInt32("run_level"));
            DataStorage.dragonsSimilarStageFlyLevel.Add(reader.GetInt32("fly_level"));
            DataStorage.dragonsSimilarStageSwimLevel.Add(reader.GetInt32("swim_level"));
            DataStorage.dragonsSimilarStageFirstMatColor.Add(reader.GetString("first_mat_color"));
            DataStorage.dragonsSimilarStageSecondMatColor.Add(reader.GetString("second_mat_color"));
            DataStorage.dragonsSimilarStageThirdMatColor.Add(reader.GetString("third_mat_color"));
            DataStorage.dragonsSimilarStageFourthMatColor.Add(reader.GetString("fourth_mat_color"));
            DataStorage.dragonsSimilarStageEyesMaterialIndex.Add(reader.GetInt32("eye_material_index"));
            DataStorage.dragonsSimilarStageDragonType.Add(reader.GetInt32("dragon_type"));
            DataStorage.dragonsSimilarStageTotalExp.Add(reader.GetInt32("total_exp"));
            DataStorage.availableDragonsForDuelID.Add(reader.GetInt32("id"));
        }, DataStorage.miniGameStage, DataStorage.userID);
    }

    /// <summary>
    /// The health, power and run points and the moves of the dragon in slot 0, then the signal to
    /// the panel.
    /// </summary>
    void LoadDragonForDuelMinigame()
    {
        // Slot 0 must already hold the opponent's id when the flag is raised. If the id has no
        // row, the points keep the previous opponent's values, the move list ends empty, and the
        // success flag is still raised.
        int opponentID = DataStorage.dragonsForMinigamesDatabaseID[0];
        Query("SELECT health, power_exp, run_exp FROM dragons WHERE id = @p0", reader =>
        {
            DataStorage.opponentDragonHealthPoints = reader.GetInt32("health");
            DataStorage.opponentDragonPowerPoints = reader.GetInt32("power_exp");
            DataStorage.opponentDragonRunPoints = reader.GetInt32("run_exp");
        }, opponentID);
        LoadDuelMoves(opponentID, DataStorage.opponentDragonForDuelAvailableDuelMoves);
        dragonForDuelsuccessfulyLoaded = true;
    }

    void LoadDuelMoves(int dragonID, List<int> moves)
    {
        // The caller's list is cleared and refilled in place, so any other reference to the same
        // list sees the new moves.
        moves.Clear();
        Query("SELECT move_id FROM dragon_duel_moves WHERE dragon_id = @p0 ORDER BY move_id", reader => moves.Add(reader.GetInt32(0)), dragonID);
    }

    /// <summary>
    /// Runs one statement with its values as the parameters @p0, @p1, ... and reads each row.
    /// </summary>
    void Query(string sql, Action<MySqlDataReader> readRow, params object[] values)
    {
        using MySqlConnection connection = new MySqlConnection(connectionString);
        // A new connection is made for each statement. The using declarations dispose the reader,
        // command and connection in reverse order when Query returns or throws.
        connection.Open();
        using MySqlCommand command = new MySqlCommand(sql, connection);
        for (int i = 0; i < values.Length; i++)
        {
            // The i-th value binds to @pi, so the placeholders in sql must be numbered from @p0 in
            // argument order. The values never enter the SQL text.
            command.Parameters.AddWithValue("@p" + i, values[i]);
        }
        using MySqlDataReader reader = command.ExecuteReader();
        while (reader.Read())
        {
            // readRow runs once per row, in result order. With no rows it never runs, so callers
            // keep whatever state they had.
            readRow(reader);
        }
    }
}
