/*
 * Saves a screen capture named capture_ plus a random number from 0 up to int.MaxValue, then .png,
 * so repeated captures rarely share a name.
 */
using UnityEngine;

public class AppUtil {
    public static void RandomCapture() {
        ScreenCapture.CaptureScreenshot("capture_" + Random.Range(0, int.MaxValue) + ".png");
    }
}
