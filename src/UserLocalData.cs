/*
 * Adds one to the stored play count, starting from 0 when unset, and saves the prefs at once
 * rather than waiting for the app to quit.
 */
using UnityEngine;

public class UserLocalData {
    public static void countNumberTimePlayGame() {
        PlayerPrefs.SetInt("number_time_play_game", PlayerPrefs.GetInt("number_time_play_game", 0) + 1);
        PlayerPrefs.Save();
    }
}
