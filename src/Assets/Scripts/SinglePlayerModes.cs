/*
 * Menu of single-player game modes. Each handler plays a cube sound, activates that mode's object
 * under Game.Instance.GameModes and then hides this menu. The six handlers differ only in which
 * mode object they turn on, and the class keeps no state of its own.
 */
using UnityEngine;

public class SinglePlayerModes : MonoBehaviour {
    /// <summary>
    /// The mode object that stays active matters later, because StartNew and Stop find the running
    /// mode by checking which of these objects is active.
    /// </summary>
    public void PuzzleModeButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        Game.Instance.GameModes.SinglePlayerPuzzleMode.gameObject.SetActive(true);
        UI.Instance.Screens.SinglePlayerModes.gameObject.SetActive(false);
    }

    public void CubeAttackModeButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        Game.Instance.GameModes.SinglePlayerCubeAttackMode.gameObject.SetActive(true);
        UI.Instance.Screens.SinglePlayerModes.gameObject.SetActive(false);
    }

    public void StationaryCameraModeButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        Game.Instance.GameModes.SinglePlayerStationaryCameraMode.gameObject.SetActive(true);
        UI.Instance.Screens.SinglePlayerModes.gameObject.SetActive(false);
    }

    public void OneMinuteModeButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        Game.Instance.GameModes.SinglePlayerOneMinuteMode.gameObject.SetActive(true);
        UI.Instance.Screens.SinglePlayerModes.gameObject.SetActive(false);
    }

    public void FiveMinutesModeButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        Game.Instance.GameModes.SinglePlayerFiveMinutesMode.gameObject.SetActive(true);
        UI.Instance.Screens.SinglePlayerModes.gameObject.SetActive(false);
    }

    public void TenMinutesModeButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        Game.Instance.GameModes.SinglePlayerTenMinutesMode.gameObject.SetActive(true);
        UI.Instance.Screens.SinglePlayerModes.gameObject.SetActive(false);
    }
}
