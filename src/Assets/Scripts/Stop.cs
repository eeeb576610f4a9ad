/*
 * Ends the current game and returns to the splash screen. It clears game state and hides the HUD,
 * then restores the single-player camera layout and deactivates every mode object. After resetting
 * the time scale and the in-progress flag, it shows the splash and hides the end and pause
 * screens.
 */
using UnityEngine;

public class Stop : MonoBehaviour {
    public void StopButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        Game.Instance.ClearGame();
        UI.Instance.TurnOffHUD();
        Game.Instance.IsGameMultiplayer = false;
        // Returns to a single full-screen view: single-player field of view, a viewport from (0,0)
        // to (1,1), and the second camera turned off.
        FirstCamera.Instance.Camera.fieldOfView = Game.CAMERA_SINGLE_PLAYER_FOV;
        FirstCamera.Instance.Camera.rect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
        Cameras.Instance.SecondCamera.gameObject.SetActive(false);
        Game.Instance.GameModes.SinglePlayerPuzzleMode.gameObject.SetActive(false);
        Game.Instance.GameModes.SinglePlayerCubeAttackMode.gameObject.SetActive(false);
        Game.Instance.GameModes.SinglePlayerStationaryCameraMode.gameObject.SetActive(false);
        Game.Instance.GameModes.SinglePlayerOneMinuteMode.gameObject.SetActive(false);
        Game.Instance.GameModes.SinglePlayerFiveMinutesMode.gameObject.SetActive(false);
        Game.Instance.GameModes.SinglePlayerTenMinutesMode.gameObject.SetActive(false);
        Game.Instance.GameModes.CoOpPuzzleMode.gameObject.SetActive(false);
        Game.Instance.GameModes.VersusPuzzleMode.gameObject.SetActive(false);
        // Reset before the splash is activated, because the splash reveal uses scaled waits that
        // would never finish at a time scale of 0.
        Time.timeScale = 1.0f;
        Game.Instance.IsGameInProgress = false;
        UI.Instance.Screens.Splash.gameObject.SetActive(true);
        UI.Instance.TurnOffGameEndAndPauseScreens();
    }
}
