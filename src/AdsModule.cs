using UnityEngine;

// GameStatic only holds it.
public class AdsModule : MonoBehaviour {
}
