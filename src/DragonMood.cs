using UnityEngine;

/// <summary>
/// The dragon's mood; isMinigame is raised when the dragon leaves for a minigame.
/// </summary>
public class DragonMood : MonoBehaviour
{
    public static bool isMinigame = false;
}
