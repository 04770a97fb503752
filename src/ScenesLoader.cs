/*
 * Turns the four static flags that other scripts raise into scene loads, so the load happens here
 * rather than in the script that asked for it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a minigame's scene on the frame after another script raises its flag, and resets the flag.
/// </summary>
public class ScenesLoader : MonoBehaviour
{
    public static bool loadRunBeginnerMinigame = false;
    public static bool loadSwimBeginnerMinigame = false;
    public static bool loadFlyBeginnerMinigame = false;
    public static bool loadDuelMinigame = false;

    /// <summary>
    /// The flags are checked in the order run, swim, fly, duel. If more than one is raised, each is
    /// cleared and its LoadScene called within this same Update.
    /// </summary>
    void Update()
    {
        if (loadRunBeginnerMinigame == true)
        {
            loadRunBeginnerMinigame = false;
            SceneManager.LoadScene("RunBeginnerMinigame");
        }
        if (loadSwimBeginnerMinigame == true)
        {
            loadSwimBeginnerMinigame = false;
            SceneManager.LoadScene("SwimBeginnerMinigame");
        }
        if (loadFlyBeginnerMinigame == true)
        {
            loadFlyBeginnerMinigame = false;
            SceneManager.LoadScene("FlyBeginnerMinigame");
        }
        if (loadDuelMinigame == true)
        {
            loadDuelMinigame = false;
            SceneManager.LoadScene("DuelMinigame");
        }
    }
}
