/*
 * Screen where the player chooses single-player, co-op or versus play. Each choice handler plays a
 * cube sound, activates the chosen screen or game-mode object, then deactivates this screen.
 * OnEnable decides from Game.Instance.VersusMultiplayer whether the versus button or the unlock
 * button is shown. The unlock button hands off to the Prime31 purchase listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleCoOpOrVersus : MonoBehaviour {
    public static SingleCoOpOrVersus Instance;
    public Button VersusModesButton;
    public Button UnlockVersusModesButton;

    private void Awake() {
        Instance = this;
    }
	
    /// <summary>
    /// Runs on every enable, so the choice is refreshed each time the screen is re-shown. Both
    /// buttons are hidden first and then exactly one is shown, so only one is visible whichever way
    /// the flag goes.
    /// </summary>
    public void OnEnable() {
        VersusModesButton.gameObject.SetActive(false);
        UnlockVersusModesButton.gameObject.SetActive(false);
        if (Game.Instance.VersusMultiplayer) {
            VersusModesButton.gameObject.SetActive(true);
        }
        else {
            UnlockVersusModesButton.gameObject.SetActive(true);
        }
    }

    public void SinglePlayerButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        UI.Instance.Screens.SinglePlayerModes.gameObject.SetActive(true);
        UI.Instance.Screens.SingleCoOpOrVersus.gameObject.SetActive(false);
    }

    public void CoOpPuzzleModeButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        Game.Instance.GameModes.CoOpPuzzleMode.gameObject.SetActive(true);
        UI.Instance.Screens.SingleCoOpOrVersus.gameObject.SetActive(false);
    }

    public void VersusModesButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        Game.Instance.GameModes.VersusPuzzleMode.gameObject.SetActive(true);
        UI.Instance.Screens.SingleCoOpOrVersus.gameObject.SetActive(false);
    }

    public void UnlockVersusModesButtonPressed() {
        Prime31.IAPEventListner.Instance.MakeIAPPurchase();
    }
}
