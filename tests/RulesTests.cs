/*
 * Exercises the minigame rules through Game, which adds players, starts a scene and runs SQL, and
 * through static DataStorage fields that the scene fills and these tests read or set. Each test
 * starts its own scene, then sets the static fields it depends on before calling into the scene.
 */
using System.Linq;
using Xunit;

/// <summary>The rules behind the screen: the draw, generated opponents, record texts and the stage filter.</summary>
public class RulesTests
{
    [Fact]
    public void TheDrawTakesFiveDistinctOpponentsWithoutThePlayer()
    {
        int player = Game.AddPlayer(111, 6);
        MinigamesScene scene = Game.Start(player);
        // The first stored dragon plays the player's part, so that the player's ID is among the candidates.
        int stand = DataStorage.dragonsSimilarStageDatabaseID[0];
        DataStorage.userID = stand;
        scene.opponentManager.GetRandomDragonsToPlay();

        // Slot 2 holds the player's own ID, and the other five slots must hold every remaining
        // stored ID exactly once; both sides are sorted, so the order of the draw is not checked.
        Assert.Equal(stand, DataStorage.dragonsForMinigamesDatabaseID[2]);
        Assert.Equal(DataStorage.dragonsSimilarStageDatabaseID.Skip(1).OrderBy(id => id),
            new[] { 0, 1, 3, 4, 5 }.Select(slot => DataStorage.dragonsForMinigamesDatabaseID[slot]).OrderBy(id => id));

        // Five entries with the player among them leave four candidates: a reload is asked for instead.
        DataStorage.dragonsSimilarStageDatabaseID.RemoveAt(5);
        // Six stored entries minus the removed one leave five, and excluding the player leaves
        // four, one short of the five opponent slots.
        scene.opponentManager.GetRandomDragonsToPlay();
        Assert.True(DatabaseManager.loadAllDragonsInfo);
    }

    [Fact]
    public void GeneratedOpponentsGetTheirStagesLevelsAndTheFloors()
    {
        MinigamesScene scene = Game.Start(Game.AddPlayer(112, 0));
        DataStorage.dragonLevel = 20;
        DataStorage.dragonStamina = 20;
        DataStorage.runLevel = DataStorage.flyLevel = DataStorage.swimLevel = 0;
        DataStorage.totalExp = 10;
        int[][] levels = { new[] { 1, 4 }, new[] { 5, 9 }, new[] { 10, 14 }, new[] { 15, 24 }, new[] { 25, 34 }, new[] { 35, 35 } };
        // Each stage is checked against its own inclusive level range, e.g. stage 4 reads
        // levels[3] and expects levels 15 to 24.
        for (int stage = 1; stage <= 6; stage++)
        {
            DataStorage.miniGameStage = stage;
            // The flag is set again on every pass, and the short Run is expected to carry out the
            // generation.
            MinigameOpponentManager.generateRandomOpponents = true;
            scene.Run(0.05f);
            foreach (int slot in new[] { 0, 1, 3, 4, 5 })
            {
                Assert.InRange(DataStorage.dragonsForMinigamesLevel[slot], levels[stage - 1][0], levels[stage - 1][1]);
                // Stamina, skill levels and experience are expected at fixed values above the
                // player's own 20, 0 and 10, whatever the stage.
                Assert.Equal(35, DataStorage.dragonsForMinigamesStamina[slot]);
                Assert.InRange(DataStorage.dragonsForMinigamesRunLevel[slot], 3, 4);
                Assert.InRange(DataStorage.dragonsForMinigamesFlyLevel[slot], 3, 4);
                Assert.InRange(DataStorage.dragonsForMinigamesSwimLevel[slot], 3, 4);
                Assert.Equal(50, DataStorage.dragonsForMinigamesTotalExp[slot]);
            }
        }
    }

    [Fact]
    public void RecordTextsShowASavedTimeOrNoRecord()
    {
        int player = Game.AddPlayer(113, 6);
        // Only the swim record is saved, so minigame 1 is expected to show that time and minigame
        // 0 the placeholder text.
        Game.Sql("UPDATE dragons SET swim_record = '00:00:01' WHERE id = @p0", player);
        MinigamesPanel panel = Game.Start(player).minigamesPanel;

        panel.ClickSelectMinigame(0);
        Assert.Equal("Personal record NO RECORD SAVED", panel.specificMinigamePersonalRecordTime.text);
        panel.ClickSelectMinigame(1);
        Assert.Equal("Personal record 00:00:01", panel.specificMinigamePersonalRecordTime.text);
        Assert.Equal("Global record time 00:00:01", panel.specificMinigameGlobalRecordTime.text);
    }

    [Fact]
    public void TheDatabaseLoadsOnlyThePlayersStage()
    {
        int player = Game.AddPlayer(114, 2);
        Game.AddPlayer(115, 3);
        Game.Start(player);

        int[] others = DataStorage.dragonsSimilarStageDatabaseID.ToArray();
        // With the player excluded, two IDs remain, each expected to have stage 114, and the duel
        // list must match them in the same order.
        Assert.Equal(2, others.Length);
        Assert.DoesNotContain(player, others);
        Assert.All(others, id => Assert.Equal(114, Game.Sql("SELECT stage FROM dragons WHERE id = @p0", id)));
        Assert.Equal(others, DataStorage.availableDragonsForDuelID);
    }
}
