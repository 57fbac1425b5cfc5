// Plays Unity's part for GameStatic's scene: creates and wires its objects, sends Awake, then
// reads standard input a line a frame (the key down in that frame, empty for none) and sends Update.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class Program {
    public static void Main(string[] args) {
        GameStatic gameStatic = CreateScene(args[0]);
        gameStatic.SendMessage("Awake");

        string line;
        while ((line = Console.ReadLine()) != null) {
            KeyCode key;
            Enum.TryParse(line, out key);
            Input.keyDown = key;
            gameStatic.SendMessage("Update");
        }

        // the app quits normally
        PlayerPrefs.Save();
    }

    // The scene's objects as the scene wires them, with the main menu on screen.
    public static GameStatic CreateScene(string dataFolder) {
        Directory.CreateDirectory(dataFolder);
        Application.persistentDataPath = dataFolder;

        // GSM persists from the scene before, so it wakes and logs in first.
        new GSM().SendMessage("Awake");
        new AdsManager().SendMessage("Awake");

        GameStatic gameStatic = new GameStatic();
        gameStatic.currentScreen = GameStatic.GAME_SCREEN.MAIN_MENU_SCREEN;
        gameStatic.mainUI = new MainUI {
            gameResult = new GameResult { revivalDialog = hidden("Revival dialog"), resultPanel = hidden("Result panel") },
            mainMenu = new GameObject("Main menu"),
            homeView = new GameObject("Home view"),
            warningPopup = hidden("Warning popup"),
            unlockSongPopup = hidden("Unlock song popup"),
            homeUI = new HomeUI(),
            listSongController = new ListSongController()
        };
        gameStatic.gameController = new GameController();
        gameStatic.popupOpener = new PopupOpener();
        gameStatic.songData = JsonSerializer.Deserialize<SongData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SongData.json")), new JsonSerializerOptions { IncludeFields = true });
        return gameStatic;
    }

    private static GameObject hidden(string name) {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }
}
