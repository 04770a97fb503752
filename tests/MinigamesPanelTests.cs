/*
 * Drives the minigame selection screen as a player would. Each test puts its own dragons in the
 * database on a stage number no other test uses, starts a scene for that player, calls the panel's
 * click methods, and runs frames so delayed calls and raised flags are handled. It then checks
 * panels, texts, buttons and DataStorage. The scripts share static fields in DataStorage,
 * DatabaseManager, ScenesLoader and SceneManager, so parallel runs are turned off to keep one test
 * from seeing another's state. The tests need the game's database to be reachable.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the minigame selection screen does, through the scene.</summary>
public class MinigamesPanelTests
{
    [Fact]
    public void ChooseARaceDrawsFiveStoredOpponentsAndEnablesPlay()
    {
        // Six stored opponents are one more than the five slots other than the player's slot 2, so
        // the test can check that the draw picks five different ones.
        MinigamesScene scene = Game.Start(Game.AddPlayer(101, 6));
        MinigamesPanel panel = scene.minigamesPanel;
        panel.ClickSelectMinigame(1);
        scene.Run(0.5f);

        Assert.Equal("SwimMinigameIcon", panel.specificMinigameImage.sprite.name);
        Assert.StartsWith("Compete in a race on water. \n- ", panel.specificMinigameDescription.text);
        Assert.Equal("Energy cost 5 / 100", panel.specificMinigameEnergy.text);
        Assert.Equal("Player", DataStorage.dragonsForMinigamesNames[2]);
        Assert.Equal(5, DataStorage.dragonsForMinigamesNames.Where(name => name.StartsWith("Opponent")).Distinct().Count());
        Assert.True(panel.playMinigameButton.interactable);
        Assert.False(scene.mainSceneUI.minigamesPanel.activeSelf);
    }

    [Fact]
    public void ReloadAfterTheErrorPanelDrawsTheNewDragons()
    {
        MinigamesScene scene = Game.Start(Game.AddPlayer(102, 2));
        MinigamesPanel panel = scene.minigamesPanel;
        panel.ClickSelectMinigame(0);
        scene.Run(1f);
        // Two stored dragons are too few to fill the slots, so after a second of frames the error
        // panel is expected.
        Assert.True(panel.errorLoadingOpponentsPanel.activeSelf);

        for (int i = 0; i < 3; i++)
        {
            // These dragons are added after the error so the reload has enough to draw from.
            Game.AddDragon(102, "New " + i);
        }
        StringWriter log = new StringWriter();
        // The stub's Debug.LogError writes to Console.Error, so capturing it catches any Invoke
        // whose method name does not exist.
        Console.SetError(log);
        panel.ClickOnReloadMinigameOpponents();
        scene.Run(2f);

        Assert.False(panel.errorLoadingOpponentsPanel.activeSelf);
        Assert.True(panel.playMinigameButton.interactable);
        Assert.Equal(3, DataStorage.dragonsForMinigamesNames.Count(name => name.StartsWith("New")));
        Assert.DoesNotContain("couldn't be called", log.ToString());
    }

    [Fact]
    public void CancelStopsTheLoadingAndRestoresTheCandidates()
    {
        MinigamesScene scene = Game.Start(Game.AddPlayer(103, 2));
        MinigamesPanel panel = scene.minigamesPanel;
        panel.ClickSelectMinigame(0);
        scene.Run(1f);
        // Cancel while the polling's reload waits for the database.
        while (!DatabaseManager.loadAllDragonsInfo)
        {
            // Single frames run until one ends with the reload flag raised but not yet handled.
            // DatabaseManager updates first in each frame, so a flag raised later in a frame waits
            // for the next one.
            scene.Run(MinigamesScene.FrameLength);
        }
        panel.CancelLoadingDragonsForMinigames();

        // This is checked straight after the cancel, before any further frame runs.
        Assert.Equal(DataStorage.availableDragonsForDuelID, scene.opponentManager.availableDragonsForDuelID);
        Game.AddDragon(103, "Late");
        scene.Run(2f);
        // The dragon added after the cancel must not appear. The count staying at the two stored
        // dragons shows the dropped reload never ran.
        Assert.Equal(2, DataStorage.dragonsSimilarStageDatabaseID.Count);
        Assert.True(panel.errorLoadingOpponentsPanel.activeSelf);
    }

    [Fact]
    public void ChooseTheDuelLoadsTheOpponentsDuelData()
    {
        int player = Game.AddPlayer(104, 0);
        for (int i = 0; i < 6; i++)
        {
            // Every opponent gets the same points and moves, so the checks hold whichever one the
            // draw puts in slot 0.
            int opponent = Game.AddDragon(104, "Opponent " + i);
            Game.Sql("UPDATE dragons SET health = 150, power_exp = 77, run_exp = 33 WHERE id = @p0", opponent);
            Game.Sql("INSERT INTO dragon_duel_moves VALUES (@p0, 3), (@p0, 7)", opponent);
        }
        MinigamesScene scene = Game.Start(player);
        // A stale move is planted before the duel is chosen. The later check for exactly 3 and 7
        // holds only if the load clears the list first.
        DataStorage.opponentDragonForDuelAvailableDuelMoves.Add(19);
        scene.minigamesPanel.ClickSelectMinigame(-1);
        scene.Run(0.5f);

        Assert.True(scene.minigamesPanel.playDuelButton.interactable);
        Assert.Equal(string.Empty, scene.minigamesPanel.loadingDuelOpponentStatusTxt.text);
        Assert.StartsWith("Opponent", DataStorage.dragonsForMinigamesNames[0]);
        Assert.Equal(new[] { 150, 77, 33 }, new[] { DataStorage.opponentDragonHealthPoints, DataStorage.opponentDragonPowerPoints, DataStorage.opponentDragonRunPoints });
        Assert.Equal(new[] { 3, 7 }, DataStorage.opponentDragonForDuelAvailableDuelMoves);
    }

    [Fact]
    public void DuelBelowLevelFiveShowsTheRefusalAndLoadsNoOpponent()
    {
        MinigamesScene scene = Game.Start(Game.AddPlayer(105, 6, 4));
        // Slot 0 is set to 0 beforehand so the check below shows that no opponent id was written
        // into it.
        DataStorage.dragonsForMinigamesDatabaseID[0] = 0;
        scene.minigamesPanel.ClickSelectMinigame(-1);
        scene.Run(1f);

        Assert.True(scene.minigamesPanel.duelMinigameSelectedPanel.activeSelf);
        Assert.Contains("only available for dragons with Lv. higher than 4", scene.minigamesPanel.loadingDuelOpponentStatusTxt.text);
        Assert.Equal(0, DataStorage.dragonsForMinigamesDatabaseID[0]);
        Assert.False(scene.minigamesPanel.playDuelButton.interactable);
    }

    [Fact]
    public void DuelInfoListsTheMovesWithDamageAccuracyAndLock()
    {
        int player = Game.AddPlayer(106, 6);
        // The player's power points and two owned moves feed the move list. The test expects the
        // first owned move shown unlocked with its numbers, the second shown locked with dashes,
        // and the third row hidden.
        Game.Sql("UPDATE dragons SET power_exp = 155 WHERE id = @p0", player);
        Game.Sql("INSERT INTO dragon_duel_moves VALUES (@p0, 2), (@p0, 10)", player);
        // No frames run after the click, because the info panel is expected to fill during the
        // click itself.
        MinigamesPanel panel = Game.Start(player).minigamesPanel;
        panel.ClickContinueToDuelInfoPanel();

        Assert.True(panel.duelMinigameInfoPanel.activeSelf);
        Assert.Equal(new[] { "Ember", "dmg : 30", "acc : 90%", "FireElementIcon" },
            new[] { panel.duelMoveName[0].text, panel.duelMoveDamage[0].text, panel.duelMoveAccuracy[0].text, panel.duelElementImage[0].sprite.name });
        Assert.False(panel.duelMoveLockedPanel[0].activeSelf);
        Assert.Equal(new[] { "Wing Slash", "dmg - ", "acc - " }, new[] { panel.duelMoveName[1].text, panel.duelMoveDamage[1].text, panel.duelMoveAccuracy[1].text });
        Assert.True(panel.duelMoveLockedPanel[1].activeSelf);
        Assert.False(panel.duelMovesGO[2].activeSelf);
    }

    [Fact]
    public void DuelInfoWithFewStoredDragonsGeneratesTheOpponents()
    {
        MinigamesScene scene = Game.Start(Game.AddPlayer(107, 2));
        for (int i = 0; i < 2; i++)
        {
            // There are two clicks with two frames after each. With only two stored dragons, the
            // other slots are expected to be generated, each carrying -150 as its id.
            scene.minigamesPanel.ClickContinueToDuelInfoPanel();
            scene.Run(0.1f);
        }

        Assert.True(scene.minigamesPanel.playDuelButton.interactable);
        Assert.All(new[] { 0, 1, 3, 4, 5 }, slot => Assert.Equal(-150, DataStorage.dragonsForMinigamesDatabaseID[slot]));
        // Comparing the list with its Distinct form checks that no move appears twice.
        Assert.Equal(DataStorage.opponentDragonForDuelAvailableDuelMoves.Distinct(), DataStorage.opponentDragonForDuelAvailableDuelMoves);
    }

    [Fact]
    public void PlayLoadsTheSceneAndChargesTheEnergy()
    {
        int player = Game.AddPlayer(108, 6);
        // Energy is 40 before the play. Reading 35 from the database afterwards shows that a cost
        // of 5 was taken and written back.
        Game.Sql("UPDATE dragons SET energy = 40 WHERE id = @p0", player);
        MinigamesScene scene = Game.Start(player);
        scene.minigamesPanel.ClickSelectMinigame(2);
        scene.Run(0.5f);
        scene.minigamesPanel.ClickConfirmMinigame();
        // Two frames are enough for ScenesLoader and DatabaseManager to handle the flags raised by
        // the confirm click.
        scene.Run(0.1f);

        Assert.Equal("FlyBeginnerMinigame", SceneManager.loadedSceneName);
        Assert.True(DragonMood.isMinigame);
        Assert.Equal(35, Game.Sql("SELECT energy FROM dragons WHERE id = @p0", player));
    }

    [Fact]
    public void CloseHidesThePanelsAndStopsThePolling()
    {
        MinigamesScene scene = Game.Start(Game.AddPlayer(109, 2));
        scene.minigamesPanel.ClickSelectMinigame(0);
        scene.Run(1f);
        Assert.True(scene.minigamesPanel.errorLoadingOpponentsPanel.activeSelf);

        scene.minigamesPanel.ClickCloseButton();
        // Two more seconds of frames after closing check that no later frame shows a panel again.
        scene.Run(2f);

        Assert.All(scene.panels, panel => Assert.False(panel.activeSelf));
    }
}
