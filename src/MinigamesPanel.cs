/*
 * Drives the minigame selection UI. ClickSelectMinigame takes 0, 1 or 2 for the run, swim and fly
 * races and -1 for the duel, shows the matching panel and asks MinigameOpponentManager for
 * opponents. For races, VerifyGameDataLoaded and VerifyOpponentsLoadedData call each other through
 * Invoke every 0.3 seconds until all six name slots in DataStorage are filled, then the play
 * button is enabled. For the duel, Update instead waits for
 * DatabaseManager.dragonForDuelsuccessfulyLoaded. ClickConfirmMinigame raises the chosen
 * ScenesLoader flag and spends 5 energy, with selectedMinigameID carrying the choice between the
 * two clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinigamesPanel : MonoBehaviour
{
    public MainSceneUI mainSceneUIScript;
    public MinigameOpponentManager minigameOpponentsManager;
    public GameObject selectedMinigamePanel;
    /// <summary>
    /// Last id passed to ClickSelectMinigame: -1 for the duel, 0 to 2 for the races, which also
    /// index the record time arrays.
    /// </summary>
    private int selectedMinigameID = 0;
    public Text specificMinigameDescription;
    public Text specificMinigameEnergy;
    public Text specificMinigamePersonalRecordTime;
    public Text specificMinigameGlobalRecordTime;
    public Image specificMinigameImage;
    public Text loadingOpponentsTextDescription;
    public Button playMinigameButton;
    public GameObject errorLoadingOpponentsPanel;

    public GameObject duelMinigameSelectedPanel;
    public GameObject duelMinigameInfoPanel;
    public Button playDuelButton;
    public Text loadingDuelOpponentStatusTxt;
    public GameObject[] duelMovesGO;
    public Text[] duelMoveName;
    public Text[] duelMoveDamage;
    public Text[] duelMoveAccuracy;
    public Image[] duelElementImage;
    public GameObject[] duelMoveLockedPanel;
    public Text duelTipsTxt;
    /// <summary>
    /// Tip line picked in ClickSelectMinigame and appended to the race description.
    /// </summary>
    public string minigameTipsTxt;

    /// <summary>
    /// Consumes the duel-loaded flag once, enabling the duel button and clearing the loading text.
    /// </summary>
    void Update()
    {
        if (DatabaseManager.dragonForDuelsuccessfulyLoaded == true)
        {
            DatabaseManager.dragonForDuelsuccessfulyLoaded = false;
            playDuelButton.interactable = true;
            loadingDuelOpponentStatusTxt.text = string.Empty;
        }
    }

    /// <summary>
    /// Every call ends by hiding the error panel and calling ClickCloseMinigamesPanel on the main
    /// scene UI.
    /// </summary>
    public void ClickSelectMinigame(int minigameId)
    {
        selectedMinigameID = minigameId;
        if (selectedMinigameID == -1)
        {
            selectedMinigamePanel.SetActive(false);
            duelMinigameSelectedPanel.SetActive(true);
            duelMinigameInfoPanel.SetActive(false);
            playDuelButton.interactable = false;
            // Duels need level 5 or more. Below that no opponent is requested and the duel button
            // stays disabled.
            if (DataStorage.dragonLevel >= 5)
            {
                GetRandomDragonForDuel();
                loadingDuelOpponentStatusTxt.text = "<color=#FF0000FF>Loading opponent, please wait.</color>";
                // Random.Range(0, 6) yields 0 to 5, one case per tip.
                int tipIndex = UnityEngine.Random.Range(0, 6);
                switch (tipIndex)
                {
                    case 0:
                        duelTipsTxt.text = "- New attacks can be unlocked on higher levels.";
                        break;
                    case 1:
                        duelTipsTxt.text = "- The power of all attacks its  based on your dragon's power points.";
                        break;
                    case 2:
                        duelTipsTxt.text = "- If your dragon's stamina runs out you wil lose the duel.";
                        break;
                    case 3:
                        duelTipsTxt.text = "- Some field attacks decrease the accuracy of attacks.";
                        break;
                    case 4:
                        duelTipsTxt.text = "- Some field attacks increase / decrease other attacks power.";
                        break;
                    case 5:
                        duelTipsTxt.text = "- All dragons can unlock all fire attacks but there are other attacks that are learned since the dragon is born.";
                        break;
                    default:
                        duelTipsTxt.text = "- If your dragon's stamina runs out you wil lose the duel.";
                        break;
                }

            }
            else
            {
                loadingDuelOpponentStatusTxt.text = "<color=#F95C5CFF>Duels are only available for dragons with Lv. higher than 4.</color>";
                duelTipsTxt.text = string.Empty;
            }

        }
        else
        {
            playMinigameButton.interactable = false;
            duelMinigameSelectedPanel.SetActive(false);
            selectedMinigamePanel.SetActive(true);
            // Integer Random.Range excludes the top, so this picks one of cases 0 to 4.
            int tipIndex = Random.Range(0, 5);
            switch (tipIndex)
            {
                case 0:
                    minigameTipsTxt = "- Some items give your dragon an special boost on minigames.";
                    break;
                case 1:
                    minigameTipsTxt = "- Try use special mushrooms to get a temporary boost of speed";
                    break;
                case 2:
                    minigameTipsTxt = "- Try use special mushrooms to get a temporary boost of stamina";
                    break;
                case 3:
                    minigameTipsTxt = "- When you  dragon runs out of stamina it will move even slower, use your acceleration wisely.";
                    break;
                case 4:
                    minigameTipsTxt = "- Press shift to increase your dragon's speed, this will drains your stamina faster.";
                    break;
                default:
                    minigameTipsTxt = "- Some items give your dragon an special boost on minigames.";
                    break;
            }


            // Ids other than 0 to 2 leave the previous image and description in place.
            if (minigameId == 0)
            {
                specificMinigameImage.sprite = Resources.Load<Sprite>("UI/Sprites/RunMinigameIcon");
                specificMinigameDescription.text = "Compete in a race on the ground. \n" + minigameTipsTxt;

            }
            else if (minigameId == 1)
            {
                specificMinigameImage.sprite = Resources.Load<Sprite>("UI/Sprites/SwimMinigameIcon");
                specificMinigameDescription.text = "Compete in a race on water. \n" + minigameTipsTxt;
            }
            else if (minigameId == 2)
            {
                specificMinigameImage.sprite = Resources.Load<Sprite>("UI/Sprites/FlyMinigameIcon");
                specificMinigameDescription.text = "Compete in a race on the air. \n" + minigameTipsTxt;
            }


            specificMinigameEnergy.text = "Energy cost 5 / " + DataStorage.dragonEnergy;
            // A stored time of "30:00:00" is shown as no record.
            if (DataStorage.userMinigamesRecordTimes[selectedMinigameID] == "30:00:00")
            {
                specificMinigamePersonalRecordTime.text = "Personal record NO RECORD SAVED";
            }
            else
            {
                specificMinigamePersonalRecordTime.text = "Personal record " + DataStorage.userMinigamesRecordTimes[selectedMinigameID];
            }
            if (DataStorage.globalMinigamesRecordTimes[selectedMinigameID] == "30:00:00")
            {
                specificMinigameGlobalRecordTime.text = "Global record time NO RECORD SAVED";
            }
            else
            {
                specificMinigameGlobalRecordTime.text = "Global record time " + DataStorage.globalMinigamesRecordTimes[selectedMinigameID];
            }
            // The play button was disabled above and is re-enabled only by GameIsReadyToLoad once
            // every slot has a name.
            loadingOpponentsTextDescription.text = "<color=#FF0000FF>Loading opponents 3, please wait.</color>";
            GetRandomDragonsToPlay();
        }
        errorLoadingOpponentsPanel.SetActive(false);
        mainSceneUIScript.ClickCloseMinigamesPanel();
    }

    /// <summary>
    /// Forwards to the opponent manager, which fills slots 0 and 2 for the duel.
    /// </summary>
    void GetRandomDragonForDuel()
    {
        minigameOpponentsManager.GetRandomDragonForDuel();
    }
    /// <summary>
    /// Entry point of the readiness check, reached after SetDragonsInfo has rebuilt the slots.
    /// </summary>
    public void GetDragonsToPlay()
    {
        errorLoadingOpponentsPanel.SetActive(false);
        VerifyGameDataLoaded();
    }

    /// <summary>
    /// Stops at the first slot with an empty name, requests a full data reload and schedules
    /// VerifyOpponentsLoadedData in 0.3 seconds. The two methods then keep calling each other until
    /// every name is filled or CancelInvoke stops them. With all six names present the count
    /// reaches 6 and play is enabled.
    /// </summary>
    void VerifyGameDataLoaded()
    {
        Debug.Log("Verifying all data for minigame");
        int amountLoaded = 0;
        for (int i = 0; i < 6; i++)
        {
            if (DataStorage.dragonsForMinigamesNames[i] == string.Empty)
            {
                DatabaseManager.loadAllDragonsInfo = true;
                Invoke("VerifyOpponentsLoadedData", 0.3f);
                return;
            }
            else
            {
                amountLoaded++;
            }
        }
        Debug.Log("AMOUNT " + amountLoaded);
        if (amountLoaded == 6)
        {
            GameIsReadyToLoad();
        }
        else
        {
            Invoke("VerifyOpponentsLoadedData", 0.3f);
        }
    }
    /// <summary>
    /// Final step of loading: it clears the loading text, enables play and clears
    /// DatabaseManager.isReloadingData, which the opponent manager sets when it lacks candidates.
    /// </summary>
    void GameIsReadyToLoad()
    {
        Debug.Log("GAME READY");
        errorLoadingOpponentsPanel.SetActive(false);
        loadingOpponentsTextDescription.text = string.Empty;
        playMinigameButton.interactable = true;
        DatabaseManager.isReloadingData = false;
    }
    /// <summary>
    /// Shows the error panel while any slot still lacks a name, but keeps polling through
    /// VerifyGameDataLoaded. GameIsReadyToLoad hides the panel again once the names arrive.
    /// </summary>
    void VerifyOpponentsLoadedData()
    {

        for (int i = 0; i < 6; i++)
        {
            if (DataStorage.dragonsForMinigamesNames[i] == string.Empty)
            {
                selectedMinigamePanel.SetActive(false);
                errorLoadingOpponentsPanel.SetActive(true);

            }
        }
        VerifyGameDataLoaded();
    }

    public void CancelLoadingDragonsForMinigames()
    {
        // Cancels every pending call of this panel, the VerifyOpponentsLoadedData polling included.
        CancelInvoke();
        // Also tells DatabaseManager to stop loading and restores the manager's candidate pool.
        DatabaseManager.cancelLoadDragonsFrorMinigames = true;
        minigameOpponentsManager.CancelLoadingDragonsForMinigame();
    }



    /// <summary>
    /// Restarts opponent loading. It stops the polling, empties the stored candidate list and
    /// requests a full reload, then picks opponents after 1.2 seconds and checks them after 1.6
    /// seconds, so the check follows the pick. Invoke by name reaches these private methods.
    /// </summary>
    public void ClickOnReloadMinigameOpponents()
    {
        CancelInvoke("VerifyOpponentsLoadedData");
        errorLoadingOpponentsPanel.SetActive(false);
        Debug.Log("RELOADING OPPONENTS AMOUNT " + DataStorage.availableDragonsForDuelID.Count);
        DataStorage.availableDragonsForDuelID.Clear();
        DatabaseManager.loadAllDragonsInfo = true;
        Invoke("GetRandomDragonsToPlay", 1.2f);
        Invoke("VerifyGameDataLoaded", 1.6f);
        selectedMinigamePanel.SetActive(true);
        errorLoadingOpponentsPanel.SetActive(false);
        loadingOpponentsTextDescription.text = "<color=#FF0000FF>Loading opponents 2, please wait.</color>";
        playMinigameButton.interactable = false;
    }

    /// <summary>
    /// Maps selectedMinigameID to its scene flag; the 5 energy is taken and an update is requested
    /// whatever the id.
    /// </summary>
    public void ClickConfirmMinigame()
    {
        if (selectedMinigameID == 0)
        {
            ScenesLoader.loadRunBeginnerMinigame = true;
        }
        else if (selectedMinigameID == 1)
        {
            ScenesLoader.loadSwimBeginnerMinigame = true;
        }
        else if (selectedMinigameID == 2)
        {
            ScenesLoader.loadFlyBeginnerMinigame = true;
        }
        else if (selectedMinigameID == -1)
        {
            ScenesLoader.loadDuelMinigame = true;
        }
        DragonMood.isMinigame = true;
        DataStorage.dragonEnergy -= 5;
        DatabaseManager.updateDragonVariables = true;
    }

    public void ClickContinueToDuelInfoPanel()
    {
        duelMinigameInfoPanel.SetActive(true);
        duelMinigameSelectedPanel.SetActive(false);
        // With fewer than three loaded dragons, both manager flags are raised so its Update builds
        // made-up opponents and duel stats on the next frame.
        if (DataStorage.dragonsSimilarStageDatabaseID.Count < 3)
        {
            MinigameOpponentManager.generateRandomOpponents = true;
            MinigameOpponentManager.generateInfoForDuelOpponent = true;
        }

        // Cleared and refilled in the same order as dragonAvailableDuelMoves, so index i in both
        // lists refers to the same move.
        DataStorage.dragonAvailableDuelMovesDamage.Clear();
        // Hides every move entry first so entries left from a longer earlier list do not stay
        // visible. The UI arrays need at least as many entries as there are available moves.
        for (int i = 0; i < duelMovesGO.Length; i++)
        {
            duelMovesGO[i].SetActive(false);
        }
        Debug.Log("DuelInfo moves " + DataStorage.dragonAvailableDuelMoves.Count);
        for (int i = 0; i < DataStorage.dragonAvailableDuelMoves.Count; i++)
        {
            duelMovesGO[i].SetActive(true);
            duelMoveName[i].text = DataStorage.dragonDuelMoves[DataStorage.dragonAvailableDuelMoves[i]].Name;
            // Damage is the base damage plus a tenth of powerExp, truncated by the int cast. For
            // example, base 20 with powerExp 55 gives 20 + 5.5 = 25.5, stored as 25.
            DataStorage.dragonAvailableDuelMovesDamage.Add((int)(DataStorage.dragonDuelMoves[DataStorage.dragonAvailableDuelMoves[i]].BaseDamage + (DataStorage.powerExp / 10f)));
            // Moves above the dragon's level show dashes and the lock overlay, though their damage
            // is still stored.
            if (DataStorage.dragonDuelMoves[DataStorage.dragonAvailableDuelMoves[i]].Level <= DataStorage.dragonLevel)
            {
                duelMoveDamage[i].text = "dmg : " + DataStorage.dragonAvailableDuelMovesDamage[i].ToString();
                duelMoveAccuracy[i].text = "acc : " + DataStorage.dragonDuelMoves[DataStorage.dragonAvailableDuelMoves[i]].Accuracy.ToString() + "%";
                duelMoveLockedPanel[i].SetActive(false);
            }
            else
            {
                duelMoveDamage[i].text = "dmg - ";
                duelMoveAccuracy[i].text = "acc - ";
                duelMoveLockedPanel[i].SetActive(true);
            }

            // The sprite path is built from the move's element, so an element named Fire loads
            // UI/Sprites/Elements/FireElementIcon.
            duelElementImage[i].sprite = Resources.Load<Sprite>("UI/Sprites/Elements/" + DataStorage.dragonDuelMoves[DataStorage.dragonAvailableDuelMoves[i]].Element + "ElementIcon");
        }

    }
    /// <summary>
    /// Stops the race polling and hides all four panels; other pending Invoke calls, such as a
    /// scheduled GetRandomDragonsToPlay, stay queued.
    /// </summary>
    public void ClickCloseButton()
    {
        CancelInvoke("VerifyOpponentsLoadedData");
        errorLoadingOpponentsPanel.SetActive(false);
        selectedMinigamePanel.SetActive(false);
        duelMinigameInfoPanel.SetActive(false);
        duelMinigameSelectedPanel.SetActive(false);
    }

    //ONLINE 
    void GetRandomDragonsToPlay()
    {
        // Picks opponents, then rebuilds the slots again through SetDragonsInfo, which leads into
        // the readiness check.
        Debug.Log("GET RANDOM OPPONENTS");
        minigameOpponentsManager.GetRandomDragonsToPlay();
        SetDragonsInfo();
    }
    void SetDragonsInfo()
    {
        // Rebuilds the slots and then starts the readiness polling at once.
        minigameOpponentsManager.SetDragonsInfo();
        GetDragonsToPlay();
    }
}
