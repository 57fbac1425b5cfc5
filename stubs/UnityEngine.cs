// Stand-in for the Unity engine, which does not run here: only the members the project's code
// calls. There is no screen, renderer, browser or Google Play service; those parts write to the
// console or answer as the host sets them. PlayerPrefs does the real work, kept in one file under
// persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {

    public class MonoBehaviour {
        // Runs the named method of this object, private ones too, as the engine runs Awake and Update.
        public void SendMessage(string methodName) {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
        }
    }

    public class GameObject {
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) {
            this.name = name;
        }

        public void SetActive(bool value) {
            activeSelf = value;
            Console.WriteLine(name + (value ? " shown" : " hidden"));
        }
    }

    public class Transform {
    }

    public class Canvas {
    }

    public enum KeyCode {
        None,
        Escape,
        C,
        S
    }

    public static class Input {
        // The key the host says is down this frame.
        public static KeyCode keyDown = KeyCode.None;

        public static bool GetKeyDown(KeyCode key) {
            return key == keyDown;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogError(object message) {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application {
        // The folder the host sets for the game's files.
        public static string persistentDataPath;

        public static void OpenURL(string url) {
            Console.WriteLine("Open URL: " + url);
        }
    }

    public static class Random {
        private static System.Random random = new System.Random();

        // max is exclusive.
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Social {
        public static LocalUser localUser = new LocalUser();
    }

    public class LocalUser {
        // Sign-in stand-in: the answer every sign-in gets, false unless a caller sets it.
        public bool authenticateResult = false;

        public void Authenticate(Action<bool> callback) {
            callback(authenticateResult);
        }
    }

    public static class ScreenCapture {
        // No renderer here: the capture is an empty placeholder file.
        public static void CaptureScreenshot(string filename) {
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), new byte[0]);
        }
    }

    public static class PlayerPrefs {
        private static Dictionary<string, object> values;

        private static string file {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        // Read back from the file at first use.
        private static Dictionary<string, object> Values {
            get {
                if (values == null) {
                    values = new Dictionary<string, object>();
                    if (File.Exists(file)) {
                        foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))) {
                            values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
                        }
                    }
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue) {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetString(string key, string value) {
            Values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "") {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static bool HasKey(string key) {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key) {
            Values.Remove(key);
        }

        public static void DeleteAll() {
            Values.Clear();
        }

        public static void Save() {
            File.WriteAllText(file, JsonSerializer.Serialize(Values));
        }
    }
}
