using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MinigamesPanelTests
{
    [Fact]
    public void DuelBelowLevelFiveShowsTheRefusalAndLoadsNoOpponent()
    {
        MinigamesScene scene = new MinigamesScene();
        DataStorage.dragonLevel = 4;
        DataStorage.dragonsForMinigamesDatabaseID[0] = 0;
        scene.minigamesPanel.ClickSelectMinigame(-1);
        scene.Run(2f);

        Assert.True(scene.minigamesPanel.duelMinigameSelectedPanel.activeSelf);
        Assert.Contains("only available for dragons with Lv. higher than 4", scene.minigamesPanel.loadingDuelOpponentStatusTxt.text);
        Assert.Equal(0, DataStorage.dragonsForMinigamesDatabaseID[0]);
        Assert.False(scene.minigamesPanel.playDuelButton.interactable);
        Assert.False(scene.mainSceneUI.minigamesPanel.activeSelf);
    }

    [Fact]
    public void CloseHidesThePanelsAndStopsThePolling()
    {
        MinigamesScene scene = new MinigamesScene();
        DataStorage.userMinigamesRecordTimes = new[] { "30:00:00", "30:00:00", "30:00:00" };
        DataStorage.globalMinigamesRecordTimes = new[] { "30:00:00", "30:00:00", "30:00:00" };
        DataStorage.dragonsSimilarStageDatabaseID.Clear();
        scene.minigamesPanel.ClickSelectMinigame(0);
        scene.Run(1f);
        Assert.True(scene.minigamesPanel.errorLoadingOpponentsPanel.activeSelf);

        scene.minigamesPanel.ClickCloseButton();
        scene.Run(2f);

        foreach (UnityEngine.GameObject panel in scene.panels)
        {
            Assert.False(panel.activeSelf);
        }
    }
}
