using UnityEngine;

/// <summary>
/// The main scene's menus; the minigames list is closed once a minigame is chosen.
/// </summary>
public class MainSceneUI : MonoBehaviour
{
    public GameObject minigamesPanel;

    public void ClickCloseMinigamesPanel()
    {
        minigamesPanel.SetActive(false);
    }
}
