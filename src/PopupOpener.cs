using UnityEngine;

public class PopupOpener : MonoBehaviour {
    public GameObject popupPrefab;

    // Shows popupPrefab; text is what it shows, null for nothing.
    public void OpenPopup(string text) {
        popupPrefab.SetActive(true);
        if (text != null) {
            Debug.Log(popupPrefab.name + ": " + text);
        }
    }
}
