/*
 * Keeps the scene's shared references and stores nearly all player progress and settings in
 * PlayerPrefs: scores, stars, coins, diamonds, audio settings, song unlock state and a purchase
 * log. Awake sets the static ins, reports login state to GSM, counts the session, grants starting
 * coins once and runs a one-time song unlock pass. Update maps the Escape key to back navigation
 * using currentScreen and the game controller's state. A song unlocks by being in the default
 * list, by star counts on itself or the song before it, or by ad-view counts measured against
 * segmented thresholds in GameConfig. Most setters call PlayerPrefs.Save right away;
 * setCurrentTabView does not.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameSparks.RT;
using SimpleJSON;

/// <summary>
/// Other scripts reach this object through the static ins field, which holds whichever instance ran
/// Awake last.
/// </summary>
public class GameStatic : MonoBehaviour {

	/// <summary>
	/// Update reads this value to decide what the Escape key does.
	/// </summary>
	public enum GAME_SCREEN {
		MAIN_MENU_SCREEN,
		GAME_SCREEN
	}

	/// <summary>
	/// Stays null until Awake runs, so anything that goes through ins, getFirstSongLock included,
	/// needs Awake to have run first.
	/// </summary>
	public static GameStatic ins = null;

	/// <summary>
	/// Set only inside the authentication callback, so a failed attempt leaves it false and the
	/// next ConnectToGooglePlayService call tries again.
	/// </summary>
	public static bool IsConnectedGooglePlayService = false;


    public GAME_SCREEN currentScreen;
	public MainUI mainUI;
	public Transform boxScoreArea;
	public GameController gameController;
	public StoreController storeController;
	public Tutorial tutorial;
	public AdsModule adsPopup;
    public BGMusic bgMusicController;
    public MyIAPManager myIAPManager;
    public PopupOpener popupOpener;
    public Canvas mainCanvas;
    /// <summary>
    /// Awake resets this to true every time the scene loads.
    /// </summary>
    public bool isFirstTime = true;
    public bool isRemoveAdsFromPopup;
    public bool isShowCustomAds;
    public int numberRevival = 0;
    public SongData songData;
    public RatePopup ratePopup;
    public GameObject toastPool;

	/// <summary>
	/// ins is assigned first, so every later step in Awake, and any script it triggers, can already
	/// reach this object.
	/// </summary>
	void Awake(){
		ins = this;
        isFirstTime = true;
        // Login state goes to GSM only when its instance exists.
        if(GSM.instance != null) {
            if (GSM.isLogin) {
				GSM.instance.loginSuccess();
			} else {
				GSM.instance.loginFail();
			}
		}

        UserLocalData.countNumberTimePlayGame();

        // kiểm tra nếu lần đầu chơi game thì cho 300 xu
        if (!isInitPlayerCoin()) {
            // The flag saved on the next line makes this grant happen once per stored data set.
            // setPlayerCoin overwrites the balance rather than adding to it.
            setPlayerCoin(300);
            setInitPlayerCoinStatus(1);
        }
        
        // kiểm tra update list Song theo version
        checkAndUpdateListSong();
	}

    /// <summary>
    /// Polled every frame and handles one key press per frame.
    /// </summary>
    void Update() {

        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (currentScreen == GAME_SCREEN.GAME_SCREEN) {
                // While preparing, Escape returns to the menu. In states other than PREPARING and
                // GAME_OVER, Escape does nothing.
                if (gameController.gameState == GameController.GAME_STATE.PREPARING) {
                    mainUI.showMainMenu();
                } else if (gameController.gameState == GameController.GAME_STATE.GAME_OVER) {
                    // After game over, back navigation takes two presses: the first closes the
                    // revival dialog and shows the result, and the second closes the result and
                    // goes to the main menu.
                    if (mainUI.gameResult.isShowRevivalDialog()) {
                        mainUI.gameResult.hideRevivalDialog();
                        // show game reuslt
                        mainUI.gameResult.showGameResult();
                    } else if (mainUI.gameResult.isShowGameResult()) {
                        mainUI.gameResult.hideGameResult();
                        mainUI.showMainMenu();
                    }
                }
            } else if (currentScreen == GAME_SCREEN.MAIN_MENU_SCREEN) {
                //		open dialog
                popupOpener.popupPrefab = mainUI.warningPopup;
                // The opener's prefab is swapped to the warning popup before opening, so the
                // popup's type depends on this assignment.
                popupOpener.OpenPopup(null);

            }
        }

        // DeleteAll also clears setup_song_data_version and init_player_coin_status, so the next
        // Awake grants 300 coins again and reruns the unlock pass.
        if (GameConfig.DEBUG || GameConfig.AUTO_PLAY) {
            if (Input.GetKeyDown(KeyCode.C)) {
                // clear playerpers
                PlayerPrefs.DeleteAll();
            }

            if (Input.GetKeyDown(KeyCode.S)) {
                AppUtil.RandomCapture();
            }
        }
    }

    /// <summary>
    /// Authentication finishes in a callback, so the flag may still read false right after this
    /// method returns.
    /// </summary>
    public static void ConnectToGooglePlayService() {
        if (!IsConnectedGooglePlayService) {
            Social.localUser.Authenticate((bool success) => {
                Debug.Log("Connected to google play service :: " + success);
                IsConnectedGooglePlayService = success;
            });
        }
    }

    public static void postScore(int score, int number) {
    }

    public void showAds() {
        AdsManager.ins.showAds();
    }

    /* fuck with song data */

    public void setGameConfig(string config) {
        // getGameConfig returns an empty string until a value has been stored here.
        PlayerPrefs.SetString("game_config", config);
        PlayerPrefs.Save();
    }

    public static string getGameConfig() {
        return PlayerPrefs.GetString("game_config", string.Empty);
    }

    /* song data */
    /// <summary>
    /// Unlock migration, run once per stored setup version (currently 10). The version is saved
    /// before the work runs, so a null songData or an exception part-way leaves it marked done and
    /// it will not be retried.
    /// </summary>
    private void checkAndUpdateListSong() {
        
        // The check uses >=, so a stored version of 10 or higher skips the whole pass.
        if (!isSetupStatusListSong(10)) {

            // save setup status
            setupStatusListSong(10);

            // run

            if (songData == null) {
                Debug.LogError("Song Data is null");
                return;
            }



            // Counts songs unlocked so far in this pass. The second pass uses it to pick
            // thresholds and raises it after each unlock.
            int numSongUnlock = 0;
            //  up những bài hát 2 sao và mặc đinh
            foreach (Song s in songData.listSong) {
                // Rules are checked in order: default list, then the song's own star count, then
                // an existing unlock, then the previous song's stars. For list A,B,C where A is
                // default and has 2 stars, B unlocks through A. C unlocks only if B itself has 2
                // stars, because B's new unlock gives it no stars.
                if (CommonFunction.checkArrayContainString(ListSongController.listSongIdsDefaultUnlock, s.id)) {
                    setSongStatus(s.id, 1);
                    numSongUnlock++;
                } else if (getHighScoreStar(s.id) >= 2) {
                    setSongStatus(s.id, 1);
                    numSongUnlock++;
                } else if (isSongUnlock(s.id)) {
                    numSongUnlock++;
                } else {
                    // For the first song in the list this returns null, so that song can only
                    // unlock through the earlier rules.
                    Song ps = getPreviousSong(s.id);
                    if (ps != null && getHighScoreStar(ps.id) >= 2) {
                        setSongStatus(s.id, 1);
                        numSongUnlock++;
                    }
                }
            }

            // The second pass re-checks every locked song against the ad and star thresholds for the
            // current total. The total grows as songs unlock, so which thresholds apply depends on
            // list order.
            foreach (Song s in songData.listSong) {
                // When the count has passed every segment bound in GameConfig, the fallbacks
                // apply: 3 ads or 2 stars.
                if (!isSongUnlock(s.id) && getNumberAdsOfSong(s.id) >= getNumberAdsNeedToUnLock(numSongUnlock)) {
                    setSongStatus(s.id, 1);
                    numSongUnlock++;
                } else if (!isSongUnlock(s.id) && getHighScoreStar(s.id) >= getNumberStarNeedToUnLock(numSongUnlock)) {
                    setSongStatus(s.id, 1);
                    numSongUnlock++;
                }
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first match, or null when no song has the id.
    /// </summary>
    public Song getSongByID(string songID) {
        foreach (Song s in songData.listSong) {
            if (s.id.Equals(songID)) {
                return s;
            }
        }
        return null;
    }

    // return phần tử trước songId
    public Song getPreviousSong(string songID) {
        // The loop starts at 1, so the first song has no previous song and gets null; an unknown
        // id also gets null.
        for (int i = 1; i < songData.listSong.Count; i++) {
            Song s = songData.listSong[i];
            if (s.id.Equals(songID)) {
                return songData.listSong[i - 1];
            }
        }
        return null;
    }

    // return phần tử sau songId
    public Song getNextSong(string songID) {
        // The loop stops one short of the end, so the last song has no next song and gets null.
        for (int i = 0; i < songData.listSong.Count - 1; i++) {
            Song s = songData.listSong[i];
            if (s.id.Equals(songID)) {
                return songData.listSong[i + 1];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the index of the song just before the first locked one. For unlocked, unlocked,
    /// locked it returns 1. It returns 0 when the first song is locked and also when every song is
    /// unlocked.
    /// </summary>
    public int getFirstSongLock() {
        for (int i = 0; i < songData.listSong.Count; i++) {
            if (!ins.isSongUnlock(songData.listSong[i].id)) {
                return i == 0 ? 0 : i - 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Keeps list order. Together with getListSongUnLocked it splits listSong into two disjoint
    /// sets.
    /// </summary>
    public List<Song> getListSongLocked() {
        List<Song> result = new List<Song>();
        foreach (Song s in songData.listSong) {
            if (!isSongUnlock(s.id)) {
                result.Add(s);
            }
        }
        return result;
    }

    public List<Song> getListSongUnLocked() {
        List<Song> result = new List<Song>();
        foreach (Song s in songData.listSong) {
            if (isSongUnlock(s.id)) {
                result.Add(s);
            }
        }
        return result;
    }

    /// <summary>
    /// Bundled song ids are checked first, and only then is a downloaded level file looked for at
    /// /Level/&lt;id&gt;.json through ImageDownloader.isFileExist.
    /// </summary>
    public bool hasSongData(string songID) {
        // check if song in default
        if (CommonFunction.checkArrayContainString(ListSongController.listSongIds, songID)) {
            return true;
        }

        // check file exist
        string fileUrl = "/Level/" + songID + ".json";
        if (ImageDownloader.isFileExist(fileUrl)) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Each table row holds an exclusive upper bound on the unlocked count and the ads needed, and
    /// the first row whose bound exceeds the count wins, so rows need ascending bounds. With rows
    /// {5,1},{10,2}, a count of 7 returns 2 and a count of 12 falls through to 3.
    /// </summary>
    public int getNumberAdsNeedToUnLock(int numberSongUnlock) {
        for(int i = 0; i < GameConfig.NUMBER_ADS_TO_UNLOCK_SONG_BY_SEGMENT.GetLength(0); i++) {
            if (numberSongUnlock < GameConfig.NUMBER_ADS_TO_UNLOCK_SONG_BY_SEGMENT[i,0]) {
                return GameConfig.NUMBER_ADS_TO_UNLOCK_SONG_BY_SEGMENT[i,1]; 
            }
        }
        return 3;
    }

    /// <summary>
    /// Reads the star table the same way as the ads table; when the count is past every row's bound
    /// the fallback is 2 stars.
    /// </summary>
    public int getNumberStarNeedToUnLock(int numberSongUnlock) {
        for (int i = 0; i < GameConfig.NUMBER_STAR_TO_UNLOCK_SONG_BY_SEGMENT.GetLength(0); i++) {
            if (numberSongUnlock < GameConfig.NUMBER_STAR_TO_UNLOCK_SONG_BY_SEGMENT[i, 0]) {
                return GameConfig.NUMBER_STAR_TO_UNLOCK_SONG_BY_SEGMENT[i, 1];
            }
        }
        return 2;
    }

    /// <summary>
    /// Does nothing when no song is locked. unlockSongID is set before checkAndShowUnlockSong so
    /// the display knows which song it is showing, and then only the active view is reloaded.
    /// </summary>
    public void unlockRandomSong(bool showUnlockSong = true) {
        // kiểm tra xem đã hết bài hát chưa
        List<Song> listSongLocked = getListSongLocked();

        if (listSongLocked.Count > 0) {
            // The integer overload of Random.Range excludes its maximum, so the index stays within
            // 0 to Count-1.
            int songIdx = UnityEngine.Random.Range(0, listSongLocked.Count);

            Song unlockSong = listSongLocked[songIdx];

            // mở khóa bài hát
            mainUI.unlockSongID = unlockSong.id;

            // The pick is also pushed into the last-three list and raises the total unlock
            // counter; the earlier unlock pass updates neither.
            setSongStatus(unlockSong.id, 1);

            // set last song unlock
            setLastSongsUnlock(unlockSong.id);

            // count number song unlock
            countTotalNumberSongUnlock();

            if (showUnlockSong) {
                mainUI.checkAndShowUnlockSong();
            }

            if (mainUI.isHomeView()) {
                mainUI.homeUI.reload();
            } else {
                mainUI.listSongController.reload();
            }
            
        }
    }

    /// <summary>
    /// Collects up to numSong locked ids that come after currentSongID in list order. With A,B,C,D,
    /// current B, C unlocked, D locked and numSong 1, the result is [D]. An unknown currentSongID
    /// gives an empty list.
    /// </summary>
    public List<string> getListSongIDToUnlock(string currentSongID , int numSong) {
        List<string> result = new List<string>();
        bool isNextSong = false;
        foreach (Song s in songData.listSong) {
            //found
            if (s.id == currentSongID) {
                isNextSong = true;
                continue;
            }

            if (isNextSong && !isSongUnlock(s.id)) {
                result.Add(s.id);
                numSong--;
            }

            // The matched song is skipped by continue, so this check runs only on later songs. A
            // numSong of 0 returns empty on the first song, and a negative numSong never reaches
            // 0, so every later locked song is returned.
            if (numSong == 0) {
                return result;
            }
        }
        return result;
    }

    /* fuck with local game data */
    public void saveGameData() {
    }

    /// <summary>
    /// canContinue reports true whenever any non-empty map data is stored here.
    /// </summary>
    public static void saveGameData(string mapData) {
        PlayerPrefs.SetString("game_data", mapData);
        PlayerPrefs.Save();
    }

    public static string getGameData() {        
        return PlayerPrefs.GetString("game_data", string.Empty);
    }

    public static bool canContinue() {
        return getGameData().Equals(string.Empty) ? false : true;
    }

    /* fuck with game config*/
    public static bool saveHighScore(string song, int score) {
        // Writes only on a strictly higher score and reports whether it did. Because the default
        // is 0, a score of 0 is never stored.
        if (getHighScore(song) < score) {
            PlayerPrefs.SetInt("high_score_" + song, score);
            PlayerPrefs.Save();
            return true;
        }
        return false;
    }

    public static int getHighScore(string song) {
        return PlayerPrefs.GetInt("high_score_" + song, 0); ;
    }

    public static bool saveHighScoreStar(string song, int star) {
        // Stars are capped at 3 before comparing, so a value of 5 is stored as 3.
        if (star > 3) {
            star = 3;
        }

        if (getHighScoreStar(song) < star) {
            PlayerPrefs.SetInt("high_score_star_" + song, star);
            PlayerPrefs.Save();
            return true;
        }
        return false;
    }

    public static int getHighScoreStar(string song) {
        return PlayerPrefs.GetInt("high_score_star_" + song, 0);
    }

    public static bool saveHighNumber(int number) {
        // Same strictly-greater rule as saveHighScore, kept under a single key shared by all
        // songs.
        if (getHighNumber() < number) {
            PlayerPrefs.SetInt("high_number", number);
            PlayerPrefs.Save();
            return true;
        }
        return false;
    }

    public static int getHighNumber() {
        return PlayerPrefs.GetInt("high_number", 0);
    }

    public static void setTutorial(int tutorial) {
        PlayerPrefs.SetInt("tutorial", tutorial);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Only the stored value 1 counts as tutorial done; any other value reads as false.
    /// </summary>
    public static bool isTutorial() {
        return PlayerPrefs.GetInt("tutorial", 0) == 1 ? true : false;
    }

    public static void saveBallSelected(int ballID) {
        PlayerPrefs.SetInt("ball_id", ballID);
        PlayerPrefs.Save();
    }

    public static int getBallSelected() {
        return PlayerPrefs.GetInt("ball_id", 0);
    }

    public static void unLockBall(int ballID) {
        PlayerPrefs.SetInt("unlock_ball_" + ballID, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each ball id has its own key; an id that was never unlocked reads as 0, that is, locked.
    /// </summary>
    public static bool isUnlockBall(int ballID) {
        return PlayerPrefs.GetInt("unlock_ball_" + ballID, 0) == 1;
    }

    public static void saveMusicSetting(bool isEnale) {
        PlayerPrefs.SetInt("music", isEnale ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool isMusicEnale() {
        // Music and sound both default to on (1) when nothing is stored.
        return PlayerPrefs.GetInt("music", 1) == 1;
    }

    public static void saveSoundSetting(bool isEnable) {
        PlayerPrefs.SetInt("sound", isEnable ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool isSoundEnale() {
        return PlayerPrefs.GetInt("sound", 1) == 1;
    }

    /// <summary>
    /// A negative num subtracts; the total is not clamped, so it can go below zero. The new total
    /// is returned.
    /// </summary>
    public static int addDiamond(int num) {
        int newDiamondNumber = getNumDiamond() + num;
        PlayerPrefs.SetInt("num_diamond", newDiamondNumber);
        PlayerPrefs.Save();

        return newDiamondNumber;
    }

    public static int getNumDiamond() {
        return PlayerPrefs.GetInt("num_diamond", 0);
    }

    public void setNumberSongClient(int numberSong) {
        PlayerPrefs.SetInt("number_song_client", numberSong);
        PlayerPrefs.Save();
    }

    public int getNumberSongClient() {
        // Reads 40 when no value has been stored.
        return PlayerPrefs.GetInt("number_song_client", 40);
    }

    public void addListSongExtends(string songID) {
    }

    //song ads
    public void setFavoriteSong(string songID, int isFavorite) {
        PlayerPrefs.SetInt("favorite_song_" + songID, isFavorite);
        PlayerPrefs.Save();
    }

    public bool isFavoriteSong(string songID) {
        // Any positive stored value counts as a favourite.
        return PlayerPrefs.GetInt("favorite_song_" + songID, 0) > 0 ? true : false;
    }


    public void setNumberAdsOfSong(string songID, int num) {
        PlayerPrefs.SetInt("ads_song_" + songID, num);
        PlayerPrefs.Save();
    }

    public int getNumberAdsOfSong(string songID) {
        return PlayerPrefs.GetInt("ads_song_" + songID, 0);
    }

    public static bool isClickAdsID(int ads_id) {
        // Any nonzero stored value counts as clicked.
        return PlayerPrefs.GetInt("click_ads_" + ads_id, 0) == 0 ? false : true;
    }

    public static void setClickAdsID(int ads_id, int clicked) {
        PlayerPrefs.SetInt("click_ads_" + ads_id, clicked);
        PlayerPrefs.Save();
    }

    // song state
    public void setSongStatus(string songID, int status) {
        // isSongUnlock treats any positive status as unlocked, so storing 0 locks the song again.
        PlayerPrefs.SetInt("unlock_song_" + songID, status);
        PlayerPrefs.Save();
    }

    public bool isSongUnlock(string songID) {
        return PlayerPrefs.GetInt("unlock_song_" + songID, 0) > 0;
    }

    /// <summary>
    /// checkAndUpdateListSong reads this version marker through isSetupStatusListSong.
    /// </summary>
    public void setupStatusListSong(int version) {
        PlayerPrefs.SetInt("setup_song_data_version", version);
        PlayerPrefs.Save();
    }

    public bool isSetupStatusListSong(int version) {
        return PlayerPrefs.GetInt("setup_song_data_version", 0) >= version;
    }


    // banner
    public static void openStore() {
        Application.OpenURL(GameConfig.GAME_URL);
    }

    /* recored buy iap error */
    // lưu lại thông tin bug vào máy tạm thời
    public static void logBuyCoin(string pack_id, int coin_add, int player_coin, string transactionID, bool localOnly = false) {

        // Reads the whole stored JSON array, appends one entry and writes the array back as one
        // string. The server call happens only after that local save, and only when localOnly is
        // false.
        JSONArray normalData = getLogBuyCoinData();
        // ghi dữ liệu tạm
        JSONClass tmp = new JSONClass();
        tmp.Add("pack_id", new JSONData(pack_id));
        tmp.Add("coin_add", new JSONData(coin_add));
        tmp.Add("player_coin", new JSONData(player_coin));
        tmp.Add("transaction_id", new JSONData(transactionID));
        normalData.Add(tmp);

        PlayerPrefs.SetString("log_buy_coin_data", normalData.ToString());
        PlayerPrefs.Save();

        // gửi dữ liệu lên server
        if (!localOnly) {
            GSM.logPlayerBuyCoinData();
        }
    }

    public static JSONArray getLogBuyCoinData() {
        JSONArray normalData = new JSONArray();
        string savedData = PlayerPrefs.GetString("log_buy_coin_data", string.Empty);

        // A missing or empty value gives a new empty array instead of being parsed.
        if (savedData != null && !savedData.Equals(string.Empty)) {
            normalData = JSON.Parse(savedData).AsArray;
            return normalData;
        }

        return normalData;
    }

    public static void clearLogBuyCoinData() {
        PlayerPrefs.DeleteKey("log_buy_coin_data");
        PlayerPrefs.Save();
    }

    public void setBannedStatus(int banned) {
        PlayerPrefs.SetInt("is_banned", banned);
        PlayerPrefs.Save();
    }

    public bool isBanned() {
        return PlayerPrefs.GetInt("is_banned", 0) == 1 ? true : false;
    }

    // onesignal
    public static void setOneSignalPlayerID(string playerID) {
        PlayerPrefs.SetString("one_signal_player_id", playerID);
        PlayerPrefs.Save();
    }

    public static string getOneSignalPlayerID() {
        // Returns an empty string when the key has never been set.
        if (PlayerPrefs.HasKey("one_signal_player_id")) {
            return PlayerPrefs.GetString("one_signal_player_id");
        }

        return string.Empty;
    }

    public void setLastSongID(string songID) {
        PlayerPrefs.SetString("last_song_id", songID);
        PlayerPrefs.Save();
    }

    public string getLastSongID() {
        // Falls back to GameConfig.MAIN_GAME_ID when no last song is stored.
        return PlayerPrefs.GetString("last_song_id", GameConfig.MAIN_GAME_ID);
    }

    public void setListSongVersion(int version) {
        PlayerPrefs.SetInt("list_song_version", version);
        PlayerPrefs.Save();
    }

    public int getListSongVersion() {
        // Reads 1 when no version has been stored.
        return PlayerPrefs.GetInt("list_song_version", 1);
    }

    public void setListNewSong(string listSongsID) {
        PlayerPrefs.SetString("list_new_song_id", listSongsID);
        PlayerPrefs.Save();
    }

    public string[] getListNewSongs() {
        string s = PlayerPrefs.GetString("list_new_song_id", string.Empty);
        // The empty check is needed because splitting an empty string gives one empty element
        // rather than an empty array.
        string[] listNewSongs = s.Equals(string.Empty) ? new string[0] : s.Split(',');
        return listNewSongs;
    }

    // setname save song name
    public void setSongName(string songID, string name) {
        PlayerPrefs.SetString("song_name_" + songID, name);
        PlayerPrefs.Save();
    }

    public string getSongName(string songID) {
        return PlayerPrefs.GetString("song_name_" + songID, string.Empty);
    }

    public void setSingerName(string songID, string name) {
        PlayerPrefs.SetString("singer_name_" + songID, name);
        PlayerPrefs.Save();
    }

    public string getSingerName(string songID) {
        return PlayerPrefs.GetString("singer_name_" + songID, string.Empty);
    }

    public void setSongInfo(string songID, string songInfo) {
        PlayerPrefs.SetString("song_info_" + songID, songInfo);
        PlayerPrefs.Save();
    }

    public JSONClass getSongInfo(string songID) {
        string data = PlayerPrefs.GetString("song_info_" + songID , string.Empty);

        // Returns null when no info is stored for the song; callers should check the result.
        return data.Equals(string.Empty) ? null : JSON.Parse(data).AsObject;
    }

    public void setListSongsExtra(string listSongsID) {
        PlayerPrefs.SetString("list_song_extra_id", listSongsID);
        PlayerPrefs.Save();
    }

    public string[] getListSongsExtra() {
        string s = PlayerPrefs.GetString("list_song_extra_id", string.Empty);
        string[] listNewSongs = s.Equals(string.Empty) ? new string[0] : s.Split(',');
        return listNewSongs;
    }

    public void addSongExtra(string songID) {
        string songsExtra = PlayerPrefs.GetString("list_song_extra_id", string.Empty);
        // Ids are joined with commas. Duplicates are not filtered, so adding the same id twice
        // stores it twice.
        songsExtra = songsExtra.Equals(string.Empty) ? songID : songsExtra + "," + songID;
        setListSongsExtra(songsExtra);
    }

    // first time player play game
    public void setInitPlayerCoinStatus(int status) {
        PlayerPrefs.SetInt("init_player_coin_status", status);
        PlayerPrefs.Save();
    }

    public bool isInitPlayerCoin() {
        return PlayerPrefs.GetInt("init_player_coin_status", 0) > 0;
    }

    // player coin
    public void setPlayerCoin(int number) {
        PlayerPrefs.SetInt("player_coin", number);
        PlayerPrefs.Save();        
    }

    public void addPlayerCoin(int number) {
        // Reads the balance and writes it back. A negative number subtracts, and the result is not
        // clamped.
        setPlayerCoin(getPlayerCoin() + number);
    }

    public int getPlayerCoin() {
        return PlayerPrefs.GetInt("player_coin", 0);
    }

    // last song unlocks
    public void setListLastSongsUnlock(string listSongsID) {
        PlayerPrefs.SetString("last_songs_unlock", listSongsID);
        PlayerPrefs.Save();
    }

    public string[] getListLastSongsUnlock() {
        string s = PlayerPrefs.GetString("last_songs_unlock", string.Empty);
        string[] listNewSongs = s.Equals(string.Empty) ? new string[0] : s.Split(',');
        return listNewSongs;
    }

    /// <summary>
    /// Keeps up to three recent ids, oldest first. Stored A,B,C plus D gives B,C,D, and stored A
    /// plus B gives A,B.
    /// </summary>
    public void setLastSongsUnlock(string songID) {
        string[] listSongunlock = getListLastSongsUnlock();
        int numberLastSong = 3;
        string songLists = string.Empty;
        if (listSongunlock.Length == 0) {
            songLists = songID;
        } else if(listSongunlock.Length < numberLastSong) {
            for (int i = 0; i < listSongunlock.Length; i++) {
                songLists += listSongunlock[i] + ",";
            }

            songLists += songID;
        } else {
            // Drops only the first stored id, so the list keeps its length once it is full.
            for (int i = 1; i < listSongunlock.Length; i++) {
                songLists += listSongunlock[i] + ",";
            }

            songLists += songID;
        }

        
        setListLastSongsUnlock(songLists);
    }

    // total number song unlock
    public void setTotalNumberSongUnlock(int number) {
        PlayerPrefs.SetInt("total_number_song_unlock", number);
        PlayerPrefs.Save();
    }

    public int getTotalNumberSongUnlock() {
        return PlayerPrefs.GetInt("total_number_song_unlock", 0);
    }

    /// <summary>
    /// Only unlockRandomSong calls this in the code shown, so unlocks made by the startup pass are
    /// not counted.
    /// </summary>
    public void countTotalNumberSongUnlock() {
        setTotalNumberSongUnlock(getTotalNumberSongUnlock() + 1);
    }

    public void setCurrentTabView(int tab) {
        // Unlike the other setters this does not call Save, so the value reaches disk only when
        // Unity next flushes PlayerPrefs, such as on application quit.
        PlayerPrefs.SetInt("current_tab_view", tab);
    }

    public int getCurrentTabView() {
        return PlayerPrefs.GetInt("current_tab_view", 1);
    }

    private static Action<bool> onUserActionResult;
}
