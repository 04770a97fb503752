/*
 * Fills the six shared minigame slots in DataStorage with opponent data, with slot 2 always
 * holding the player's own dragon. Opponents come from one of two sources. Either they are drawn
 * at random, without repeats, from dragons already loaded into the similar-stage lists and then
 * copied field by field by SetDragonsInfo. Or, when a generation flag is raised, they are made up
 * from random names, colors and stats banded around the player's own values. Update polls two
 * static flags that MinigamesPanel raises, and each generator clears its flag before working, so
 * it runs once per request. Results go back through DataStorage arrays and DatabaseManager flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class MinigameOpponentManager : MonoBehaviour
{
    /// <summary>
    /// Raised by MinigamesPanel when too few dragons are loaded; Update then builds made-up
    /// opponents for the five non-player slots and clears it.
    /// </summary>
    public static bool generateRandomOpponents = false;
    /// <summary>
    /// Raised together with generateRandomOpponents; Update then rolls the duel opponent's stats
    /// and moves and clears it.
    /// </summary>
    public static bool generateInfoForDuelOpponent = false;
    /// <summary>
    /// Working pool of candidate database ids. GetRandomDragonsToPlay removes each pick from it, so
    /// no dragon fills two slots.
    /// </summary>
    public List<int> availableDragonsForDuelID = new List<int>();
    /// <summary>
    /// Name pool that GetRandomNames rebuilds on each call, because every draw removes the chosen
    /// name.
    /// </summary>
    public List<string> randomDragonNames = new List<string>();
    public int[] matIndex = new int[6];

    /// <summary>
    /// Scratch values for one GenerateRandomCombination call: a color and a variant for each of
    /// four materials, overwritten per slot and then joined into DataStorage strings.
    /// </summary>
    private int firstMatIndex = 0;
    private int secondMatIndex = 0;
    private int thirdMatIndex = 0;
    private int fourthMatIndex = 0;
    private int firstMatColor = 0;
    private int secondMatColor = 0;
    private int thirdMatColor = 0;
    private int fourthMatColor = 0;

    /// <summary>
    /// Runs every frame, and each flag is consumed by the method it triggers, so a raised flag
    /// gives one run on the next frame. When both flags are up, opponents are generated before the
    /// duel info in the same frame.
    /// </summary>
    void Update()
    {
        if (generateRandomOpponents == true)
        {
            GenerateRandomOpponents();
        }
        if (generateInfoForDuelOpponent == true)
        {
            GenerateInfoForDuelOpponent();
        }
    }
    #region Generate minigame opponents(random) 
    /// <summary>
    /// Builds made-up opponents. It puts the player in slot 2, draws names for the other slots,
    /// then gives each non-player slot colors and stats.
    /// </summary>
    void GenerateRandomOpponents()
    {
        // Cleared first so Update does not start this again on the next frame.
        generateRandomOpponents = false;
        Debug.Log("GENERATE FROM SCRATCH ");
        SetPlayerDragonInfoForMinigames();

        GetRandomNames();
        // Index 2 is skipped because it is the player's slot.
        for (int i = 0; i < 6; i++)
        {
            if (i != 2)
            {
                GenerateRandomCombination(i);
                GenerateRandomAttributes(i);
            }
        }
    }
    /// <summary>
    /// Picks five distinct loaded dragons for slots 0, 1, 3, 4 and 5, puts the player in slot 2,
    /// then copies each pick's loaded data through SetDragonsInfo. When there are too few
    /// candidates, it requests a reload from DatabaseManager and returns without changing the slot
    /// ids.
    /// </summary>
    public void GetRandomDragonsToPlay()
    {
        Debug.Log("Get random dragons to play : amount " + DataStorage.dragonsSimilarStageDatabaseID.Count);

        // Five is the number of opponent slots; with fewer dragons other than the player, the draw
        // below would run out of candidates.
        if (DataStorage.dragonsSimilarStageDatabaseID.FindAll(id => id != DataStorage.userID).Count < 5)
        {
            DatabaseManager.isReloadingData = true;
            Debug.LogError("Error, dragons for minigames not ready");
            DatabaseManager.loadAllDragonsInfo = true;
            return;
        }

        // Rebuilt from scratch so ids from an earlier call do not linger. The user's own id is
        // left out so the player never faces itself.
        availableDragonsForDuelID.Clear();
        for (int i = 0; i < DataStorage.dragonsSimilarStageDatabaseID.Count; i++)
        {
            if (DataStorage.userID != DataStorage.dragonsSimilarStageDatabaseID[i])
            {
                availableDragonsForDuelID.Add(DataStorage.dragonsSimilarStageDatabaseID[i]);
            }
        }
        int dragonIndex;
        for (int i = 0; i < 6; i++)
        {
            if (i != 2)
            {
                // Drawing an index and then removing it gives five different dragons. With
                // candidates {11, 12, 13, 14, 15, 16}, a draw of index 3 takes 14 and leaves five
                // for the next slot.
                dragonIndex = UnityEngine.Random.Range(0, availableDragonsForDuelID.Count);
                DataStorage.dragonsForMinigamesDatabaseID[i] = availableDragonsForDuelID[dragonIndex];
                availableDragonsForDuelID.RemoveAt(dragonIndex);
            }
        }
        // Slot 2 is reserved for the player in every selection path here.
        DataStorage.dragonsForMinigamesDatabaseID[2] = DataStorage.userID;

        SetDragonsInfo();
    }
    /// <summary>
    /// Picks one loaded dragon other than the player as the duel opponent in slot 0 and fills slot
    /// 2 with the player. It then copies the opponent's loaded fields into slot 0 by finding its id
    /// in the similar-stage lists, and ends by raising DatabaseManager.loadDragonForDuelMinigame.
    /// </summary>
    public void GetRandomDragonForDuel()
    {
        Debug.Log("GET RANDOM DRAGONS");
        // With fewer than six loaded dragons it requests a full reload and stops, leaving the duel
        // slots as they were.
        if (DataStorage.dragonsSimilarStageDatabaseID.Count < 6)
        {
            Debug.LogError("Error, dragons for minigames not ready");
            DatabaseManager.loadAllDragonsInfo = true;
            return;
        }

        availableDragonsForDuelID.Clear();
        for (int i = 0; i < DataStorage.dragonsSimilarStageDatabaseID.Count; i++)
        {
            if (DataStorage.userID != DataStorage.dragonsSimilarStageDatabaseID[i])
            {
                availableDragonsForDuelID.Add(DataStorage.dragonsSimilarStageDatabaseID[i]);
            }
        }
        // Nothing is removed from the pool here, since only one pick is needed.
        int dragonIndex = UnityEngine.Random.Range(0, availableDragonsForDuelID.Count);
        DataStorage.dragonsForMinigamesDatabaseID[0] = availableDragonsForDuelID[dragonIndex];
        DataStorage.dragonsForMinigamesDatabaseID[2] = DataStorage.userID;

        SetPlayerDragonInfoForMinigames();

        Debug.Log("ID PARA MINI JUEGO de duelo " + DataStorage.dragonsForMinigamesDatabaseID[0]);

        // The similar-stage lists are parallel: index i in each refers to the same dragon. Each
        // list must be at least as long as the id list and aligned with it for this copy to match.
        for (int i = 0; i < DataStorage.dragonsSimilarStageDatabaseID.Count; i++)
        {
            if (DataStorage.dragonsForMinigamesDatabaseID[0] == DataStorage.dragonsSimilarStageDatabaseID[i])
            {
                Debug.Log("ID ENCONTRADO " + DataStorage.dragonsForMinigamesDatabaseID[0] + " " + DataStorage.dragonsSimilarStageNames[i]);

                DataStorage.dragonsForMinigamesNames[0] = DataStorage.dragonsSimilarStageNames[i];
                DataStorage.dragonsForMinigamesLevel[0] = DataStorage.dragonsSimilarStageLevel[i];
                DataStorage.dragonsForMinigamesStamina[0] = DataStorage.dragonsSimilarStageStamina[i];
                DataStorage.dragonsForMinigamesRunLevel[0] = DataStorage.dragonsSimilarStageRunLevel[i];
                DataStorage.dragonsForMinigamesFlyLevel[0] = DataStorage.dragonsSimilarStageFlyLevel[i];
                DataStorage.dragonsForMinigamesSwimLevel[0] = DataStorage.dragonsSimilarStageSwimLevel[i];
                DataStorage.firstsMatColorForMinigames[0] = DataStorage.dragonsSimilarStageFirstMatColor[i];
                DataStorage.secondsMatColorForMinigames[0] = DataStorage.dragonsSimilarStageSecondMatColor[i];
                DataStorage.thirdsMatColorForMinigames[0] = DataStorage.dragonsSimilarStageThirdMatColor[i];
                DataStorage.fourthsMatColorForMinigames[0] = DataStorage.dragonsSimilarStageFourthMatColor[i];
                DataStorage.eyesMaterialIndexForMinigames[0] = DataStorage.dragonsSimilarStageEyesMaterialIndex[i];
                DataStorage.dragonsForMinigamesDragonType[0] = DataStorage.dragonsSimilarStageDragonType[i];
                DataStorage.dragonsForMinigamesTotalExp[0] = DataStorage.dragonsSimilarStageTotalExp[i];
            }
        }
        DatabaseManager.loadDragonForDuelMinigame = true;
    }
    /// <summary>
    /// Rebuilds the six slots from the chosen ids. It first clears names, levels, stats, material
    /// colors, eye index and exp, then sets the player slot. Then, for every loaded dragon, it
    /// copies the fields into each non-player slot whose id matches. A slot whose id matches no
    /// loaded dragon keeps an empty name, which MinigamesPanel reads as not loaded yet.
    /// </summary>
    public void SetDragonsInfo()
    {
        for (int i = 0; i < 6; i++)
        {
            DataStorage.dragonsForMinigamesNames[i] = string.Empty;
            DataStorage.dragonsForMinigamesLevel[i] = 0;
            DataStorage.dragonsForMinigamesStamina[i] = 0;
            DataStorage.dragonsForMinigamesRunLevel[i] = 0;
            DataStorage.dragonsForMinigamesFlyLevel[i] = 0;
            DataStorage.dragonsForMinigamesSwimLevel[i] = 0;
            DataStorage.firstsMatColorForMinigames[i] = "0";
            DataStorage.secondsMatColorForMinigames[i] = "0";
            DataStorage.thirdsMatColorForMinigames[i] = "0";
            DataStorage.fourthsMatColorForMinigames[i] = "0";
            DataStorage.eyesMaterialIndexForMinigames[i] = 0;
            DataStorage.dragonsForMinigamesTotalExp[i] = 0;
        }
        SetPlayerDragonInfoForMinigames();
        // The outer loop runs over loaded dragons and the inner loop over slots, so one loaded
        // dragon fills every slot that carries its id.
        for (int i = 0; i < DataStorage.dragonsSimilarStageDatabaseID.Count; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                if (j != 2)
                {
                    if (DataStorage.dragonsForMinigamesDatabaseID[j] == DataStorage.dragonsSimilarStageDatabaseID[i])
                    {
                        DataStorage.dragonsForMinigamesNames[j] = DataStorage.dragonsSimilarStageNames[i];
                        DataStorage.dragonsForMinigamesLevel[j] = DataStorage.dragonsSimilarStageLevel[i];
                        DataStorage.dragonsForMinigamesStamina[j] = DataStorage.dragonsSimilarStageStamina[i];
                        DataStorage.dragonsForMinigamesRunLevel[j] = DataStorage.dragonsSimilarStageRunLevel[i];
                        DataStorage.dragonsForMinigamesFlyLevel[j] = DataStorage.dragonsSimilarStageFlyLevel[i];
                        DataStorage.dragonsForMinigamesSwimLevel[j] = DataStorage.dragonsSimilarStageSwimLevel[i];
                        DataStorage.firstsMatColorForMinigames[j] = DataStorage.dragonsSimilarStageFirstMatColor[i];
                        DataStorage.secondsMatColorForMinigames[j] = DataStorage.dragonsSimilarStageSecondMatColor[i];
                        DataStorage.thirdsMatColorForMinigames[j] = DataStorage.dragonsSimilarStageThirdMatColor[i];
                        DataStorage.fourthsMatColorForMinigames[j] = DataStorage.dragonsSimilarStageFourthMatColor[i];
                        DataStorage.eyesMaterialIndexForMinigames[j] = DataStorage.dragonsSimilarStageEyesMaterialIndex[i];
                        DataStorage.dragonsForMinigamesDragonType[j] = DataStorage.dragonsSimilarStageDragonType[i];
                        DataStorage.dragonsForMinigamesTotalExp[j] = DataStorage.dragonsSimilarStageTotalExp[i];
                    }
                }

            }

        }
    }
    /// <summary>
    /// Copies the player's stats, type, material colors, eye index and exp from DataStorage into
    /// slot 2.
    /// </summary>
    public void SetPlayerDragonInfoForMinigames()
    {
        
        DataStorage.dragonsForMinigamesNames[2] = DataStorage.dragonName;
        DataStorage.dragonsForMinigamesLevel[2] = DataStorage.dragonLevel;
        DataStorage.dragonsForMinigamesStamina[2] = DataStorage.dragonStamina;
        DataStorage.dragonsForMinigamesRunLevel[2] = DataStorage.runLevel;
        DataStorage.dragonsForMinigamesFlyLevel[2] = DataStorage.flyLevel;
        DataStorage.dragonsForMinigamesSwimLevel[2] = DataStorage.swimLevel;
        DataStorage.dragonsForMinigamesDragonType[2] = DataStorage.dragonType;
        DataStorage.firstsMatColorForMinigames[2] = DataStorage.firstMatColor;
        DataStorage.secondsMatColorForMinigames[2] = DataStorage.secondMatColor;
        DataStorage.thirdsMatColorForMinigames[2] = DataStorage.thirdMatColor;
        DataStorage.fourthsMatColorForMinigames[2] = DataStorage.fourthMatColor;
        DataStorage.eyesMaterialIndexForMinigames[2] = DataStorage.dragonEyeMaterialIndex;
        DataStorage.dragonsForMinigamesTotalExp[2] = DataStorage.totalExp;
    }

    /// <summary>
    /// Restores the working pool from the list kept in DataStorage; the six slots are not touched.
    /// </summary>
    public void CancelLoadingDragonsForMinigame()
    {
        availableDragonsForDuelID.Clear();
        for (int i = 0; i < DataStorage.availableDragonsForDuelID.Count; i++)
        {
            availableDragonsForDuelID.Add(DataStorage.availableDragonsForDuelID[i]);
        }
    }
    /// <summary>
    /// Refills the name pool, then gives each non-player slot a name drawn without replacement, so
    /// the five generated opponents never share a name.
    /// </summary>
    void GetRandomNames()
    {
        randomDragonNames.Clear();
        randomDragonNames.Add("Strathclyde");
        randomDragonNames.Add("Mayberry");
        randomDragonNames.Add("youdaman");
        randomDragonNames.Add("Caeruleus");
        randomDragonNames.Add("Ghostmane");
        randomDragonNames.Add("Arbato");
        randomDragonNames.Add("Demodex");
        randomDragonNames.Add("Performante");
        randomDragonNames.Add("Redlemon");
        randomDragonNames.Add("Atlayo");
        randomDragonNames.Add("Kemeace");
        randomDragonNames.Add("Foxtrot");
        randomDragonNames.Add("Blake");
        randomDragonNames.Add("Orion");
        randomDragonNames.Add("Alfa");
        randomDragonNames.Add("Beta");
        randomDragonNames.Add("Gama");
        randomDragonNames.Add("Maar");
        randomDragonNames.Add("Mayar");
        randomDragonNames.Add("Iluatar");
        randomDragonNames.Add("Valar Aule");
        randomDragonNames.Add("Aule");
        randomDragonNames.Add("Revero");
        randomDragonNames.Add("Chiron");
        randomDragonNames.Add("Karma");
        randomDragonNames.Add("Avitia");
        randomDragonNames.Add("Brissa");
        randomDragonNames.Add("Ivar");
        randomDragonNames.Add("Gnir");
        randomDragonNames.Add("Loth");
        randomDragonNames.Add("Graun");
        randomDragonNames.Add("Celsio");
        randomDragonNames.Add("Creto");
        randomDragonNames.Add("Carent");
        randomDragonNames.Add("Ketill");
        randomDragonNames.Add("Katte");
        randomDragonNames.Add("Eyvind");
        int dragonNameIndex;
        for (int i = 0; i < 6; i++)
        {
            if (i != 2)
            {
                dragonNameIndex = UnityEngine.Random.Range(0, randomDragonNames.Count);
                DataStorage.dragonsForMinigamesNames[i] = randomDragonNames[dragonNameIndex];
                randomDragonNames.RemoveAt(dragonNameIndex);
            }
        }

    }

    /// <summary>
    /// Rolls four material colors and an eye index for slot id, and stores each material as a
    /// color_variant string. Colors 0 and 8 always get variant 0; other colors get a variant from 0
    /// to 8. For example, color 3 with variant 7 is stored as "3_7", and color 8 always as "8_0".
    /// </summary>
    void GenerateRandomCombination(int id)
    {
        // The first material draws its color from 0 to 11; the other three draw from 0 to 8, as
        // integer Random.Range excludes the top.
        firstMatColor = UnityEngine.Random.Range(0, 12);
        if (firstMatColor == 0 || firstMatColor == 8)
        {
            firstMatIndex = 0;
        }
        else
        {
            firstMatIndex = UnityEngine.Random.Range(0, 9);
        }

        secondMatColor = UnityEngine.Random.Range(0, 9);
        if (secondMatColor == 0 || secondMatColor == 8)
        {
            secondMatIndex = 0;
        }
        else
        {
            secondMatIndex = UnityEngine.Random.Range(0, 9);
        }
        thirdMatColor = UnityEngine.Random.Range(0, 9);
        if (thirdMatColor == 0 || thirdMatColor == 8)
        {
            thirdMatIndex = 0;
        }
        else
        {
            thirdMatIndex = UnityEngine.Random.Range(0, 9);
        }
        fourthMatColor = UnityEngine.Random.Range(0, 9);
        if (fourthMatColor == 0 || fourthMatColor == 8)
        {
            fourthMatIndex = 0;
        }
        else
        {
            fourthMatIndex = UnityEngine.Random.Range(0, 9);
        }
        // eyes 24
        DataStorage.eyesMaterialIndexForMinigames[id] = UnityEngine.Random.Range(0, 24);

        // The color comes before the underscore and the variant after it.
        DataStorage.firstsMatColorForMinigames[id] = firstMatColor.ToString() + "_" + firstMatIndex.ToString();
        DataStorage.secondsMatColorForMinigames[id] = secondMatColor.ToString() + "_" + secondMatIndex.ToString();
        DataStorage.thirdsMatColorForMinigames[id] = thirdMatColor.ToString() + "_" + thirdMatIndex.ToString();
        DataStorage.fourthsMatColorForMinigames[id] = fourthMatColor.ToString() + "_" + fourthMatIndex.ToString();
    }
    /// <summary>
    /// Gives slot id made-up stats. Its level range is chosen by DataStorage.miniGameStage, and its
    /// stamina, run, fly and swim levels and exp are spread around the player's own values with
    /// fixed minimums. Its database id is set to -150 instead of an id from the loaded lists.
    /// </summary>
    void GenerateRandomAttributes(int id)
    {
        DataStorage.dragonsForMinigamesDatabaseID[id] = -150;

        // Integer Random.Range excludes its top, so stage 1 gives 1 to 4, stage 2 gives 5 to 9,
        // stage 3 gives 10 to 14, stage 4 gives 15 to 24 and stage 5 gives 25 to 34. A stage value
        // outside 1 to 6 leaves the slot's level unchanged.
        if (DataStorage.miniGameStage == 1)
        {
            DataStorage.dragonsForMinigamesLevel[id] = UnityEngine.Random.Range(1, 5);
        }
        else if (DataStorage.miniGameStage == 2)
        {
            DataStorage.dragonsForMinigamesLevel[id] = UnityEngine.Random.Range(5, 10);
        }
        else if (DataStorage.miniGameStage == 3)
        {
            DataStorage.dragonsForMinigamesLevel[id] = UnityEngine.Random.Range(10, 15);
        }
        else if (DataStorage.miniGameStage == 4)
        {
            DataStorage.dragonsForMinigamesLevel[id] = UnityEngine.Random.Range(15, 25);
        }
        else if (DataStorage.miniGameStage == 5)
        {
            DataStorage.dragonsForMinigamesLevel[id] = UnityEngine.Random.Range(25, 35);
        }
        else if (DataStorage.miniGameStage == 6)
        {
            // From 35 up toward ten levels above the player's own level.
            DataStorage.dragonsForMinigamesLevel[id] = UnityEngine.Random.Range(35, DataStorage.dragonLevel + 10);
        }



        // The band runs from about a tenth below the player's stamina to about a seventy-fifth
        // above it; with stamina 100 the bounds are 90 and 101. Draws of 30 or less are lifted to
        // 35.
        DataStorage.dragonsForMinigamesStamina[id] = UnityEngine.Random.Range(DataStorage.dragonStamina - Mathf.RoundToInt(DataStorage.dragonStamina / 10), DataStorage.dragonStamina + Mathf.RoundToInt(DataStorage.dragonStamina / 75));
        if (DataStorage.dragonsForMinigamesStamina[id] <= 30)
        {
            DataStorage.dragonsForMinigamesStamina[id] = 35;
        }

        // Run, fly and swim each draw from three below to five above the player's matching level.
        // For example, runLevel 4 gives bounds 1 and 9, and a draw of 1 or 2 becomes 3.
        DataStorage.dragonsForMinigamesRunLevel[id] = UnityEngine.Random.Range(DataStorage.runLevel - 3, DataStorage.runLevel + 5);
        if (DataStorage.dragonsForMinigamesRunLevel[id] <= 2)
        {
            DataStorage.dragonsForMinigamesRunLevel[id] = 3;
        }

        DataStorage.dragonsForMinigamesFlyLevel[id] = UnityEngine.Random.Range(DataStorage.flyLevel - 3, DataStorage.flyLevel + 5);
        if (DataStorage.dragonsForMinigamesFlyLevel[id] <= 2)
        {
            DataStorage.dragonsForMinigamesFlyLevel[id] = 3;
        }

        DataStorage.dragonsForMinigamesSwimLevel[id] = UnityEngine.Random.Range(DataStorage.swimLevel - 3, DataStorage.swimLevel + 5);
        if (DataStorage.dragonsForMinigamesSwimLevel[id] <= 2)
        {
            DataStorage.dragonsForMinigamesSwimLevel[id] = 3;
        }

        // Type is 0, 1 or 2.
        DataStorage.dragonsForMinigamesDragonType[id] = UnityEngine.Random.Range(0, 3);

        // Uses the same tenth-below, seventy-fifth-above band as stamina, floored at 50. For
        // example, totalExp 750 gives bounds 675 and 760.
        DataStorage.dragonsForMinigamesTotalExp[id] = UnityEngine.Random.Range(DataStorage.totalExp - Mathf.RoundToInt(DataStorage.totalExp / 10), DataStorage.totalExp + Mathf.RoundToInt(DataStorage.totalExp / 75));
        if (DataStorage.dragonsForMinigamesTotalExp[id] < 50)
        {
            DataStorage.dragonsForMinigamesTotalExp[id] = 50;
        }
    }
    #endregion

    #region Generate duel opponent(random) 
    /// <summary>
    /// Rolls the duel opponent's health, power and run points in the same band around the player's
    /// values and picks its moves. It then raises dragonForDuelsuccessfulyLoaded, which
    /// MinigamesPanel.Update consumes to enable the duel button.
    /// </summary>
    void GenerateInfoForDuelOpponent()
    {
        Debug.Log("Generate Random Duel Moves");
        generateInfoForDuelOpponent = false;
        DataStorage.opponentDragonHealthPoints = UnityEngine.Random.Range(DataStorage.dragonHealth - Mathf.RoundToInt(DataStorage.dragonHealth / 10), DataStorage.dragonHealth + Mathf.RoundToInt(DataStorage.dragonHealth / 75));
        DataStorage.opponentDragonPowerPoints = UnityEngine.Random.Range(DataStorage.powerExp - Mathf.RoundToInt(DataStorage.powerExp / 10), DataStorage.powerExp + Mathf.RoundToInt(DataStorage.powerExp / 75));
        DataStorage.opponentDragonRunPoints = UnityEngine.Random.Range(DataStorage.runExp - Mathf.RoundToInt(DataStorage.runExp / 10), DataStorage.runExp + Mathf.RoundToInt(DataStorage.runExp / 75));


        // Each move id from 0 to 19 is kept when a draw from 0 to 100 exceeds 35. That is 65 of
        // 101 outcomes, about 64% of moves on average, and the list can end up empty.
        DataStorage.opponentDragonForDuelAvailableDuelMoves.Clear();
        for (int i = 0; i < 20; i++)
        {
            if (UnityEngine.Random.Range(0, 101) > 35)
            {
                DataStorage.opponentDragonForDuelAvailableDuelMoves.Add(i);
            }
        }
        DatabaseManager.dragonForDuelsuccessfulyLoaded = true;
    }
    #endregion
}
