using UnityEngine;

// The home view, with the songs unlocked most recently.
public class HomeUI : MonoBehaviour {
    public void reload() {
        Debug.Log("Home: last unlocked " + string.Join(",", GameStatic.ins.getListLastSongsUnlock()));
    }
}
