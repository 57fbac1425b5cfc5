/*
 * Drives GameStatic through the scene Program.CreateScene builds: start sends Awake, and press
 * sets Input.keyDown, then sends one Update. xUnit makes a new instance for each test, and the
 * constructor resets the static state the tests rely on and captures console output, so tests can
 * check logged text. Static values the constructor leaves alone, such as Input.keyDown and
 * Social.localUser, carry over between tests.
 */
using System;
using System.IO;
using GameSparks.RT;
using UnityEngine;
using Xunit;

// One class, so the tests never run in parallel over the static PlayerPrefs.
public class GameStaticTests {
    /// <summary>
    /// A fresh folder per test, so capture files and Level files from one test never show up in
    /// another.
    /// </summary>
    private string dataFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    private StringWriter console = new StringWriter();
    private GameStatic game;

    /// <summary>
    /// Order matters: the path is set before PlayerPrefs is touched, and the server is made
    /// reachable before CreateScene, because CreateScene already wakes GSM, which logs in.
    /// </summary>
    public GameStaticTests() {
        Application.persistentDataPath = dataFolder;
        PlayerPrefs.DeleteAll();
        GameConfig.DEBUG = false;
        GSServer.unreachable = false;
        Console.SetOut(console);
        game = Program.CreateScene(dataFolder);
    }

    /// <summary>
    /// Tests that skip this check GameStatic before its Awake has run.
    /// </summary>
    private void start() {
        game.SendMessage("Awake");
    }

    /// <summary>
    /// keyDown stays set after the frame, but each press overwrites it.
    /// </summary>
    private void press(KeyCode key) {
        Input.keyDown = key;
        game.SendMessage("Update");
    }

    [Fact]
    public void FirstStartGivesCoinsAndUnlocksDefaultSongsOnce() {
        start();
        Assert.Equal(300, game.getPlayerCoin());
        Assert.Equal(new[] { "song01", "song02" }, game.getListSongUnLocked().ConvertAll(s => s.id));

        game.setPlayerCoin(50);
        GameStatic.saveHighScoreStar("song08", 2);
        start();
        Assert.Equal(50, game.getPlayerCoin());
        Assert.False(game.isSongUnlock("song08"));
    }

    [Fact]
    public void MigrationUnlocksByStarsAndThenByThresholdsOfTheRunningTotal() {
        GameStatic.saveHighScoreStar("song03", 2);
        game.setNumberAdsOfSong("song05", 1);
        GameStatic.saveHighScoreStar("song06", 1);
        game.setNumberAdsOfSong("song07", 1);
        start();

        // song03 by its stars, song04 by the one before it: 4 unlocked, so song05 needs 1 ad and
        // song06 1 star; then 6 unlocked, so song07 needs 2 ads.
        Assert.Equal(new[] { "song07", "song08" }, game.getListSongLocked().ConvertAll(s => s.id));
    }

    [Fact]
    public void BackFromPreparingShowsMainMenuWithUnlockKeptDuringPlay() {
        start();
        game.currentScreen = GameStatic.GAME_SCREEN.GAME_SCREEN;
        game.mainUI.unlockSongID = "song05";
        press(KeyCode.Escape);
        Assert.Equal(GameStatic.GAME_SCREEN.MAIN_MENU_SCREEN, game.currentScreen);
        Assert.True(game.mainUI.unlockSongPopup.activeSelf);
        Assert.Null(game.mainUI.unlockSongID);
    }

    [Fact]
    public void BackAtGameOverStepsFromRevivalToResultToMainMenu() {
        start();
        game.currentScreen = GameStatic.GAME_SCREEN.GAME_SCREEN;
        game.gameController.gameState = GameController.GAME_STATE.GAME_OVER;
        game.mainUI.gameResult.revivalDialog.SetActive(true);

        press(KeyCode.Escape);
        Assert.False(game.mainUI.gameResult.isShowRevivalDialog());
        Assert.True(game.mainUI.gameResult.isShowGameResult());
        Assert.Equal(GameStatic.GAME_SCREEN.GAME_SCREEN, game.currentScreen);

        press(KeyCode.Escape);
        Assert.False(game.mainUI.gameResult.isShowGameResult());
        Assert.Equal(GameStatic.GAME_SCREEN.MAIN_MENU_SCREEN, game.currentScreen);
    }

    [Fact]
    public void BackOnMainMenuOpensWarningPopup() {
        start();
        press(KeyCode.Escape);
        Assert.True(game.mainUI.warningPopup.activeSelf);
    }

    [Fact]
    public void DebugKeysClearPrefsAndCaptureOnlyInDebug() {
        start();
        press(KeyCode.C);
        press(KeyCode.S);
        Assert.True(game.isInitPlayerCoin());
        Assert.Empty(Directory.GetFiles(dataFolder, "capture_*"));

        GameConfig.DEBUG = true;
        press(KeyCode.C);
        press(KeyCode.S);
        Assert.False(game.isInitPlayerCoin());
        Assert.Single(Directory.GetFiles(dataFolder, "capture_*"));
    }

    [Fact]
    public void ThresholdLookupsFallBackPastTheLastBound() {
        Assert.Equal(1, game.getNumberAdsNeedToUnLock(4));
        Assert.Equal(2, game.getNumberAdsNeedToUnLock(5));
        Assert.Equal(3, game.getNumberAdsNeedToUnLock(15));
        Assert.Equal(1, game.getNumberStarNeedToUnLock(9));
        Assert.Equal(2, game.getNumberStarNeedToUnLock(100));
    }

    [Fact]
    public void UnlockRandomSongUnlocksOneLockedSongAndReloadsTheViewOnScreen() {
        start();
        game.unlockRandomSong();
        Assert.Equal(5, game.getListSongLocked().Count);
        Assert.Equal(1, game.getTotalNumberSongUnlock());
        string unlocked = game.getListLastSongsUnlock()[0];
        Assert.True(game.isSongUnlock(unlocked));
        Assert.True(game.mainUI.unlockSongPopup.activeSelf);
        Assert.Contains("Unlock song popup: " + unlocked, console.ToString());
        Assert.Contains("Home: last unlocked " + unlocked, console.ToString());

        // With the home view hidden, the song list is reloaded instead.
        game.mainUI.homeView.SetActive(false);
        for (int i = 0; i < 5; i++) {
            game.unlockRandomSong(false);
        }
        Assert.Equal(3, game.getListLastSongsUnlock().Length);
        Assert.Contains("List: song08 unlocked", console.ToString());

        game.unlockRandomSong();
        Assert.Equal(6, game.getTotalNumberSongUnlock());
    }

    [Fact]
    public void SongListQueriesAtTheEnds() {
        start();
        Assert.Null(game.getPreviousSong("song01"));
        Assert.Equal("song01", game.getPreviousSong("song02").id);
        Assert.Null(game.getNextSong("song08"));
        Assert.Equal("song02", game.getNextSong("song01").id);
        Assert.Equal(1, game.getFirstSongLock());
        Assert.Equal(new[] { "song03", "song04" }, game.getListSongIDToUnlock("song02", 2));
        Assert.Empty(game.getListSongIDToUnlock("unknown", 2));
    }

    [Fact]
    public void HasSongDataForShippedOrDownloadedLevels() {
        Assert.True(game.hasSongData("song03"));
        Assert.False(game.hasSongData("song05"));
        Directory.CreateDirectory(Path.Combine(dataFolder, "Level"));
        File.WriteAllText(Path.Combine(dataFolder, "Level", "song05.json"), "{}");
        Assert.True(game.hasSongData("song05"));
    }

    [Fact]
    public void RecordsKeepTheBestAndCapStars() {
        Assert.True(GameStatic.saveHighScore("song01", 100));
        Assert.False(GameStatic.saveHighScore("song01", 100));
        Assert.True(GameStatic.saveHighScoreStar("song01", 5));
        Assert.Equal(3, GameStatic.getHighScoreStar("song01"));
        Assert.False(GameStatic.saveHighScoreStar("song01", 3));
    }

    [Fact]
    public void BuyCoinLogIsSentAndClearedOnlyWhenTheServerAcceptsIt() {
        start();
        GSServer.unreachable = true;
        GameStatic.logBuyCoin("pack1", 100, 400, "t1");
        GameStatic.logBuyCoin("pack2", 200, 600, "t2");
        Assert.Equal(2, GameStatic.getLogBuyCoinData().Count);

        GSServer.unreachable = false;
        game.SendMessage("Awake");
        Assert.Equal(0, GameStatic.getLogBuyCoinData().Count);
        Assert.Contains("\"transaction_id\":\"t2\"", console.ToString());
        GameStatic.logBuyCoin("pack3", 300, 900, "t3");
        Assert.Equal(0, GameStatic.getLogBuyCoinData().Count);
        Assert.Contains("\"transaction_id\":\"t3\"", console.ToString());
        Assert.Null(game.getSongInfo("song01"));
    }

    [Fact]
    public void FailedSignInIsTriedAgain() {
        GameStatic.IsConnectedGooglePlayService = false;
        Social.localUser.authenticateResult = false;
        GameStatic.ConnectToGooglePlayService();
        Assert.False(GameStatic.IsConnectedGooglePlayService);

        Social.localUser.authenticateResult = true;
        GameStatic.ConnectToGooglePlayService();
        Assert.True(GameStatic.IsConnectedGooglePlayService);
    }
}
