/*
 * Builds by hand the object graph that a Unity scene would give the minigame screen: one instance
 * of each script, the hidden panels, texts, images and buttons the selection panel writes to, and
 * the references between them. The constructor only wires fields, and no script code runs until
 * Run. The first frame of Run calls each script's Start. After that, Run advances time in fixed
 * 0.05-second frames through MonoBehaviour.RunFrame, so Invoke delays and the static flags scripts
 * raise for one another are handled as frames pass.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the minigame screen, in place of the editor's scene: creates the objects and
/// the scripts, wires the scripts' public fields and runs frames.
/// </summary>
public class MinigamesScene
{
    /// <summary>
    /// Every pass of Run advances time by this amount. Run(0.1f) gives two frames, at 0 and 0.05,
    /// and Run(2f) gives about forty.
    /// </summary>
    public const float FrameLength = 0.05f;
    public readonly MainSceneUI mainSceneUI = new MainSceneUI();
    public readonly MinigamesPanel minigamesPanel = new MinigamesPanel();
    public readonly MinigameOpponentManager opponentManager = new MinigameOpponentManager();
    public readonly DatabaseManager databaseManager = new DatabaseManager();
    public readonly ScenesLoader scenesLoader = new ScenesLoader();
    public readonly MonoBehaviour[] behaviours;
    public readonly GameObject[] panels;

    /// <param name="duelMoveSlots">One slot for each of the player's moves at least.</param>
    public MinigamesScene(int duelMoveSlots = 20)
    {
        MinigamesPanel p = minigamesPanel;
        // Unlike the other panels, this one is created shown, so the list starts open. The tests
        // expect choosing a minigame to hide it.
        mainSceneUI.minigamesPanel = new GameObject("Minigames list");
        p.mainSceneUIScript = mainSceneUI;
        p.minigameOpponentsManager = opponentManager;
        p.selectedMinigamePanel = Hidden("Race");
        p.errorLoadingOpponentsPanel = Hidden("Error loading opponents");
        p.duelMinigameSelectedPanel = Hidden("Duel");
        p.duelMinigameInfoPanel = Hidden("Duel info");
        // Print and the close test walk this array, so a new panel is only reported or checked if
        // it is added here.
        panels = new[] { mainSceneUI.minigamesPanel, p.selectedMinigamePanel, p.errorLoadingOpponentsPanel, p.duelMinigameSelectedPanel, p.duelMinigameInfoPanel };
        p.specificMinigameDescription = new Text();
        p.specificMinigameEnergy = new Text();
        p.specificMinigamePersonalRecordTime = new Text();
        p.specificMinigameGlobalRecordTime = new Text();
        p.specificMinigameImage = new Image();
        p.loadingOpponentsTextDescription = new Text();
        // Both play buttons start disabled. The tests expect the panel to enable them once
        // opponents are ready.
        p.playMinigameButton = new Button { interactable = false };
        p.playDuelButton = new Button { interactable = false };
        p.loadingDuelOpponentStatusTxt = new Text();
        p.duelTipsTxt = new Text();
        // Each of the six move arrays gets one entry per slot, and index i across them describes
        // the same displayed move.
        p.duelMovesGO = new GameObject[duelMoveSlots];
        p.duelMoveName = new Text[duelMoveSlots];
        p.duelMoveDamage = new Text[duelMoveSlots];
        p.duelMoveAccuracy = new Text[duelMoveSlots];
        p.duelElementImage = new Image[duelMoveSlots];
        p.duelMoveLockedPanel = new GameObject[duelMoveSlots];
        for (int i = 0; i < duelMoveSlots; i++)
        {
            p.duelMovesGO[i] = Hidden("Duel move " + i);
            p.duelMoveName[i] = new Text();
            p.duelMoveDamage[i] = new Text();
            p.duelMoveAccuracy[i] = new Text();
            p.duelElementImage[i] = new Image();
            p.duelMoveLockedPanel[i] = Hidden("Locked " + i);
        }
        // Order matters because RunFrame goes through this array in order. DatabaseManager comes
        // first, so its Start loads the player and the stage dragons before the other scripts'
        // Start runs in that frame. A flag raised during a later script's Update is seen by
        // DatabaseManager only on the next frame.
        behaviours = new MonoBehaviour[] { databaseManager, mainSceneUI, minigamesPanel, opponentManager, scenesLoader };
    }

    static GameObject Hidden(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// Frames run while the elapsed total is below seconds. Any positive length below 0.05 still
    /// runs one frame, and zero runs none.
    /// </summary>
    public void Run(float seconds)
    {
        for (float time = 0; time < seconds; time += FrameLength)
        {
            MonoBehaviour.RunFrame(behaviours, FrameLength);
        }
    }
}
