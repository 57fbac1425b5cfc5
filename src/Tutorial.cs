using UnityEngine;

// GameStatic only holds it.
public class Tutorial : MonoBehaviour {
}
