// Game-wide settings.
public class GameConfig {
    // Off in a release; a debug build turns them on.
    public static bool DEBUG = false;
    public static bool AUTO_PLAY = false;

    // Rows {upper bound on unlocked count, number needed}, bounds ascending (see GameStatic).
    public static readonly int[,] NUMBER_ADS_TO_UNLOCK_SONG_BY_SEGMENT = { { 5, 1 }, { 15, 2 } };
    public static readonly int[,] NUMBER_STAR_TO_UNLOCK_SONG_BY_SEGMENT = { { 10, 1 }, { 20, 2 } };

    public const string GAME_URL = "market://details?id=com.example.musicgame";
    public const string MAIN_GAME_ID = "song01";
}
