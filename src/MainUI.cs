/*
 * Holds the main screen's views and popups, and returns to the main menu, where it opens a pending
 * unlock-song popup through the shared PopupOpener.
 */
using UnityEngine;

public class MainUI : MonoBehaviour {
    public GameResult gameResult;
    public GameObject mainMenu;
    public GameObject homeView;
    public GameObject warningPopup;
    public GameObject unlockSongPopup;
    public HomeUI homeUI;
    public ListSongController listSongController;
    // A song unlocked whose popup is still to be shown.
    public string unlockSongID;

    public void showMainMenu() {
        GameStatic.ins.currentScreen = GameStatic.GAME_SCREEN.MAIN_MENU_SCREEN;
        mainMenu.SetActive(true);
        checkAndShowUnlockSong();
    }

    public void checkAndShowUnlockSong() {
        if (!string.IsNullOrEmpty(unlockSongID)) {
            // The opener is shared, so its target must be set to this popup before each open.
            GameStatic.ins.popupOpener.popupPrefab = unlockSongPopup;
            GameStatic.ins.popupOpener.OpenPopup(unlockSongID);
            // Cleared after opening, so a later showMainMenu shows the popup again only if a new
            // unlock sets the ID.
            unlockSongID = null;
        }
    }

    public bool isHomeView() {
        return homeView.activeSelf;
    }
}
