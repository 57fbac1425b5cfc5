using UnityEngine;

// The song list view.
public class ListSongController : MonoBehaviour {
    // The songs whose level ships with the game; the others are downloaded.
    public static string[] listSongIds = { "song01", "song02", "song03", "song04" };
    public static string[] listSongIdsDefaultUnlock = { GameConfig.MAIN_GAME_ID, "song02" };

    public void reload() {
        foreach (Song s in GameStatic.ins.songData.listSong) {
            Debug.Log("List: " + s.id + (GameStatic.ins.isSongUnlock(s.id) ? " unlocked" : " locked"));
        }
    }
}
