using UnityEngine;

// GameStatic only holds it.
public class StoreController : MonoBehaviour {
}
