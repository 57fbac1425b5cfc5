using UnityEngine;

// GameStatic only holds it.
public class MyIAPManager : MonoBehaviour {
}
