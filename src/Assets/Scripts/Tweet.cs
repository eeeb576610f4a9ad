/*
 * Opens a Twitter web intent with Application.OpenURL, so the player can post a record score, a
 * record time or a win for the active game mode. Each handler checks the mode objects under
 * Game.Instance.GameModes in a fixed order and uses the first active one. If no listed mode is
 * active nothing is opened, though the cube sound still plays. The message text is already
 * percent-encoded, with %20 for spaces and %23 for the hashtag sign. Only record or current
 * numbers and the formatted play time from Game are spliced in.
 */
using UnityEngine;

public class Tweet : MonoBehaviour {
    /// <summary>
    /// Score modes quote the stored record score, and the timed modes quote the record count of
    /// cleared cubes. Stationary camera and versus modes have no branch, so a press in them opens
    /// nothing.
    /// </summary>
    public void TweetRecordScoreButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        if (Game.Instance.GameModes.SinglePlayerPuzzleMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20puzzle%20mode%20record%20score%20in%20%23Roseistry!%20" + MetaGameSystem.Instance.Records.RecordPuzzleModeScore.ToString() + "%20points!%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.SinglePlayerCubeAttackMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20cube%20attack%20mode%20record%20score%20in%20%23Roseistry!%20" + MetaGameSystem.Instance.Records.RecordCubeAttackModeScore.ToString() + "%20points!%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.SinglePlayerOneMinuteMode.gameObject.activeSelf) {
            // Timed modes keep their record as cleared cubes rather than points, so the text
            // reports cubes.
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20one%20minute%20mode%20record%20in%20%23Roseistry!%20" + MetaGameSystem.Instance.Records.RecordOneMinuteModeClearedCubes.ToString() + "%20cleared%20cubes!%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.SinglePlayerFiveMinutesMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20five%20minutes%20mode%20record%20in%20%23Roseistry!%20" + MetaGameSystem.Instance.Records.RecordFiveMinutesModeClearedCubes.ToString() + "%20cleared%20cubes!%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.SinglePlayerTenMinutesMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20ten%20minutes%20mode%20record%20in%20%23Roseistry!%20" + MetaGameSystem.Instance.Records.RecordTenMinutesModeClearedCubes.ToString() + "%20cleared%20cubes!%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.CoOpPuzzleMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=We%20set%20a%20new%20co-op%20puzzle%20mode%20record%20score%20in%20%23Roseistry!%20" + MetaGameSystem.Instance.Records.RecordCoOpPuzzleModeScore.ToString() + "%20points!%20http://weldelin.com");
        }
    }

    /// <summary>
    /// Only puzzle, cube attack and co-op have a branch here. Every branch calls
    /// ReturnFormattedPlayTimeForTwitter with true, whereas TweetWonButtonPressed passes false.
    /// </summary>
    public void TweetRecordTimeButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        if (Game.Instance.GameModes.SinglePlayerPuzzleMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20puzzle%20mode%20record%20time%20in%20%23Roseistry!%20" + Game.Instance.ReturnFormattedPlayTimeForTwitter(true) + "!%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.SinglePlayerCubeAttackMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20cube%20attack%20mode%20record%20time%20in%20%23Roseistry!%20" + Game.Instance.ReturnFormattedPlayTimeForTwitter(true) + "!%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.CoOpPuzzleMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=We%20set%20a%20new%20co-op%20puzzle%20mode%20record%20time%20in%20%23Roseistry!%20" + Game.Instance.ReturnFormattedPlayTimeForTwitter(true) + "!%20http://weldelin.com");
        }
    }

    /// <summary>
    /// Uses the current game's values rather than stored records: score and play time for puzzle
    /// and co-op, the cleared-cube count for the timed modes, and a fixed message for stationary
    /// camera mode. Cube attack and versus have no branch, so a press in them opens nothing.
    /// </summary>
    public void TweetWonButtonPressed() {
        SoundManager.Instance.PlayRandomCubeSound();
        if (Game.Instance.GameModes.SinglePlayerPuzzleMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20won%20a%20game%20of%20%23Roseistry%20in" + Game.Instance.ReturnFormattedPlayTimeForTwitter(false) + "%20with%20" + Game.Instance.CurrentScore.ToString() + "%20points!%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.SinglePlayerStationaryCameraMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20beat%20Stationary%20Camera%20Mode%20in%20%23Roseistry!%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.SinglePlayerOneMinuteMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20cleared%20" + Game.Instance.NumClearedCubes.ToString() + "%20cubes%20in%20one%20minute!%20%23Roseistry%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.SinglePlayerFiveMinutesMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20cleared%20" + Game.Instance.NumClearedCubes.ToString() + "%20cubes%20in%20five%20minutes!%20%23Roseistry%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.SinglePlayerTenMinutesMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20cleared%20" + Game.Instance.NumClearedCubes.ToString() + "%20cubes%20in%20ten%20minutes!%20%23Roseistry%20http://weldelin.com");
        }
        else if (Game.Instance.GameModes.CoOpPuzzleMode.gameObject.activeSelf) {
            Application.OpenURL("https://twitter.com/intent/tweet?text=We%20won%20a%20game%20of%20%23Roseistry%20in" + Game.Instance.ReturnFormattedPlayTimeForTwitter(false) + "%20with%20" + Game.Instance.CurrentScore.ToString() + "%20points!%20http://weldelin.com");
        }
    }
}
