/*
 * Shows and hides the game-over revival dialog and result panel by toggling their GameObjects. The
 * is-show queries read activeSelf, so they report whatever SetActive last set, by these methods or
 * by any other caller.
 */
using UnityEngine;

// The revival dialog and the result panel shown at game over.
public class GameResult : MonoBehaviour {
    public GameObject revivalDialog;
    public GameObject resultPanel;

    public bool isShowRevivalDialog() {
        return revivalDialog.activeSelf;
    }

    public void hideRevivalDialog() {
        revivalDialog.SetActive(false);
    }

    public void showGameResult() {
        resultPanel.SetActive(true);
    }

    public bool isShowGameResult() {
        return resultPanel.activeSelf;
    }

    public void hideGameResult() {
        resultPanel.SetActive(false);
    }
}
