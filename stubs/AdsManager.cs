// Stand-in for the ad service: no ads here, showAds writes to the console that an ad is shown.
using UnityEngine;

public class AdsManager : MonoBehaviour {
    public static AdsManager ins;

    void Awake() {
        ins = this;
    }

    public void showAds() {
        Debug.Log("Ad shown");
    }
}
