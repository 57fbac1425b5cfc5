/*
 * Holds the game state that a back press is judged by; a new controller starts at PREPARING, the
 * enum's first value.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
    public enum GAME_STATE {
        PREPARING,
        GAME_OVER
    }

    public GAME_STATE gameState;
}
