using UnityEngine;

// GameStatic only holds it.
public class RatePopup : MonoBehaviour {
}
