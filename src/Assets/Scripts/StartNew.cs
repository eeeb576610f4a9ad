/*
 * Restarts whichever game mode is currently running. It resets Time.timeScale to 1, then finds the
 * first active mode object under Game.Instance.GameModes and calls that mode's StartNew through
 * its static Instance. Finally it hides the game-end and pause screens.
 */
using UnityEngine;

public class StartNew : MonoBehaviour {
    public void StartNewButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        // Reset before restarting, so the new game runs at normal speed whatever scale the
        // previous state left.
        Time.timeScale = 1.0f;
        // Checked in this fixed order, and only the first active mode is restarted. If none is
        // active, nothing restarts, but the end and pause screens are still hidden.
        if (Game.Instance.GameModes.SinglePlayerPuzzleMode.gameObject.activeSelf) {
            PuzzleMode.Instance.StartNew();
        }
        else if (Game.Instance.GameModes.SinglePlayerCubeAttackMode.gameObject.activeSelf) {
            CubeAttackMode.Instance.StartNew();
        }
        else if (Game.Instance.GameModes.SinglePlayerStationaryCameraMode.gameObject.activeSelf) {
            StationaryCameraMode.Instance.StartNew();
        }
        else if (Game.Instance.GameModes.SinglePlayerOneMinuteMode.gameObject.activeSelf) {
            OneMinuteMode.Instance.StartNew();
        }
        else if (Game.Instance.GameModes.SinglePlayerFiveMinutesMode.gameObject.activeSelf) {
            FiveMinutesMode.Instance.StartNew();
        }
        else if (Game.Instance.GameModes.SinglePlayerTenMinutesMode.gameObject.activeSelf) {
            TenMinutesMode.Instance.StartNew();
        }
        else if (Game.Instance.GameModes.CoOpPuzzleMode.gameObject.activeSelf) {
            CoOpPuzzleMode.Instance.StartNew();
        }
        else if (Game.Instance.GameModes.VersusPuzzleMode.gameObject.activeSelf) {
            VersusPuzzleMode.Instance.StartNew();
        }
        UI.Instance.TurnOffGameEndAndPauseScreens();
    }
}
