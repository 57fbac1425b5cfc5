using UnityEngine;

// GameStatic only holds it.
public class BGMusic : MonoBehaviour {
}
