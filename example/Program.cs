// The example's start, the host's part: builds the scene, runs frames, reads typed clicks and prints
// the screen. Its argument, the signed-in player's id, stands in for a sign-in.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The only argument must be an integer id. It is set before the scene is built because
// DatabaseManager's Start, on the first frame, loads the dragon with this id.
DataStorage.userID = int.Parse(args[0]);
MinigamesScene scene = new MinigamesScene();
MinigamesPanel panel = scene.minigamesPanel;
// Two seconds of frames let Start load the data before the first screen is printed.
scene.Run(2f);
Print();
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    // Empty entries are dropped, so extra spaces between words are ignored. A blank line gives no
    // words and falls through to the help text.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.Length > 0 ? words[0] : string.Empty)
    {
        // If the number after select is missing or is not an integer, this throws and ends the
        // loop.
        case "select": panel.ClickSelectMinigame(int.Parse(words[1])); break;
        case "continue": panel.ClickContinueToDuelInfoPanel(); break;
        case "play": panel.ClickConfirmMinigame(); break;
        case "reload": panel.ClickOnReloadMinigameOpponents(); break;
        case "cancel": panel.CancelLoadingDragonsForMinigames(); break;
        case "close": panel.ClickCloseButton(); break;
        default:
            Console.WriteLine("Clicks: select N (0 ground, 1 water, 2 air, -1 duel), continue, play, reload, cancel, close, quit");
            // continue skips the frames and the print below, so an unknown word changes nothing on
            // screen.
            continue;
    }
    // Each click is followed by two seconds of frames so delayed Invoke calls and raised flags are
    // handled before the screen is printed.
    scene.Run(2f);
    Print();
}

// A local function that reads the scene and panel set above. It only prints and changes no state.
void Print()
{
    Console.WriteLine("==== Screen ====");
    foreach (GameObject shown in scene.panels)
    {
        Console.WriteLine("[" + shown.name + "] " + (shown.activeSelf ? "shown" : "hidden"));
    }
    if (panel.selectedMinigamePanel.activeSelf)
    {
        // sprite?.name gives null when no sprite is set, and string concatenation prints that as
        // nothing.
        Console.WriteLine("  Icon: " + panel.specificMinigameImage.sprite?.name);
        Console.WriteLine("  " + panel.specificMinigameDescription.text.Replace("\n", "\n  "));
        Console.WriteLine("  " + panel.specificMinigameEnergy.text);
        Console.WriteLine("  " + panel.specificMinigamePersonalRecordTime.text);
        Console.WriteLine("  " + panel.specificMinigameGlobalRecordTime.text);
        Console.WriteLine("  " + panel.loadingOpponentsTextDescription.text);
    }
    if (panel.duelMinigameSelectedPanel.activeSelf)
    {
        Console.WriteLine("  " + panel.loadingDuelOpponentStatusTxt.text);
        Console.WriteLine("  " + panel.duelTipsTxt.text);
    }
    // The info panel's state is part of the loop condition, so no move lines print while it is
    // hidden.
    for (int i = 0; i < panel.duelMovesGO.Length && panel.duelMinigameInfoPanel.activeSelf; i++)
    {
        if (panel.duelMovesGO[i].activeSelf)
        {
            Console.WriteLine("  " + panel.duelMoveName[i].text + ", " + panel.duelMoveDamage[i].text + ", " + panel.duelMoveAccuracy[i].text
                + ", icon " + panel.duelElementImage[i].sprite?.name + (panel.duelMoveLockedPanel[i].activeSelf ? ", locked" : string.Empty));
        }
    }
    Console.WriteLine("Play: " + (panel.playMinigameButton.interactable ? "enabled" : "disabled")
        + "; Play duel: " + (panel.playDuelButton.interactable ? "enabled" : "disabled"));
    // Joins all six slots. A slot never filled is null and shows as empty between the bars.
    Console.WriteLine("Slots: " + string.Join(" | ", DataStorage.dragonsForMinigamesNames));
    Console.WriteLine("Loaded scene: " + (SceneManager.loadedSceneName ?? "none"));
}
