using UnityEngine;
using GameSparks.RT;

// The game's client of its GameSparks back end.
public class GSM : MonoBehaviour {
    public static GSM instance = null;
    public static bool isLogin = false;

    void Awake() {
        instance = this;
        isLogin = !GSServer.Send("DeviceAuthenticationRequest", string.Empty).HasErrors;
        if (isLogin) {
            loginSuccess();
        } else {
            loginFail();
        }
    }

    // Sends the buy-coin log still kept on the device.
    public void loginSuccess() {
        if (GameStatic.getLogBuyCoinData().Count > 0) {
            logPlayerBuyCoinData();
        }
    }

    public void loginFail() {
        Debug.Log("GSM login failed");
    }

    // The log is cleared only once the server has it, so a failed send keeps it for the next one.
    public static void logPlayerBuyCoinData() {
        if (!GSServer.Send("LogEventRequest BUY_COIN_LOG", GameStatic.getLogBuyCoinData().ToString()).HasErrors) {
            GameStatic.clearLogBuyCoinData();
        }
    }
}
