using System;
using MySqlConnector;

/// <summary>
/// The tests' own rows in the game's database, each test on a stage of its own, and a scene
/// started for their player as the example starts it.
/// </summary>
static class Game
{
    public static object Sql(string sql, params object[] values)
    {
        using MySqlConnection connection = new MySqlConnection(new DatabaseManager().connectionString);
        connection.Open();
        using MySqlCommand command = new MySqlCommand(sql, connection);
        for (int i = 0; i < values.Length; i++)
        {
            command.Parameters.AddWithValue("@p" + i, values[i]);
        }
        return command.ExecuteScalar();
    }

    public static int AddDragon(int stage, string name, int level = 5)
    {
        return Convert.ToInt32(Sql("INSERT INTO dragons (name, level, stage) VALUES (@p0, @p1, @p2); SELECT LAST_INSERT_ID()", name, level, stage));
    }

    /// <summary>Empties the stage, then adds the player and the given number of others.</summary>
    public static int AddPlayer(int stage, int others, int level = 6)
    {
        Sql("DELETE FROM dragons WHERE stage = @p0", stage);
        int player = AddDragon(stage, "Player", level);
        for (int i = 0; i < others; i++)
        {
            AddDragon(stage, "Opponent " + i);
        }
        return player;
    }

    public static MinigamesScene Start(int player)
    {
        DataStorage.userID = player;
        MinigamesScene scene = new MinigamesScene();
        scene.Run(0.1f);
        return scene;
    }
}
