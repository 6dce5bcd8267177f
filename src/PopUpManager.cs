using UnityEngine;

/// <summary>
/// Shows the game's popups; the menu finds it on the object "PopupCanvas".
/// </summary>
public class PopUpManager : MonoBehaviour
{
    public GameObject quitPopup;

    public void displayApplicationQuitPopup()
    {
        quitPopup.SetActive(true);
    }
}
