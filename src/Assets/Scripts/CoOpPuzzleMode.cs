/*
 * Runs the two-player co-op puzzle game on top of GameMode and the shared Game singleton. Each
 * time the component is enabled, the Setup coroutine prepares Game, splits the screen between two
 * cameras, fills the HUD with the saved records, spawns the cubes and waits until they finish
 * appearing before handing control to ShowControlsOrStartPlay. Update then runs Play or Over
 * depending on GameState. Play ends the round once Player1NumCubesLeft reaches zero, then records
 * any best time or score and shows the matching screen. StartNew clears the game and calls
 * OnEnable directly so that setup runs again.
 */
using UnityEngine;
using System.Collections;

public class CoOpPuzzleMode : GameMode
{
	public static CoOpPuzzleMode Instance;
	/// <summary>
	/// A combo window in seconds; DoWhenMatched writes it into both multiplier timers on every
	/// match.
	/// </summary>
	private const float PUZZLE_MODE_COMBO_TIME = 2.5f;
	
	private void Awake ()
	{
		Instance = this;
	}

	private void Start ()
	{
	}
	
	private void OnEnable ()
	{
		// StartNew also calls this directly, so Setup can restart without the component being
		// disabled first.
		StartCoroutine ("Setup");
	}

	private void Update ()
	{  
		// Any other state, Setup included, does nothing here, leaving the coroutine and the
		// controls screen in charge.
		switch (GameState) {
			case Game.GameState.Play:
				Play ();
				break;
			case Game.GameState.Over:
				Over ();
				break;
        }
	}

	public IEnumerator Setup ()
	{
		Game.Instance.IsGameMultiplayer = true;
		Game.Instance.Reset ();//Important! Must be called first...
		Game.Instance.IsGameInProgress = true;
		if (!Game.Instance.ShowSkybox) {
			RenderSettings.skybox = null;
		}
		FirstCamera.Instance.Camera.fieldOfView = Game.CAMERA_MULTI_PLAYER_FOV;
		// The first camera draws only into the left half of the viewport (x from 0, width 0.5),
		// and the second camera object is switched on beside it.
		FirstCamera.Instance.Camera.rect = new Rect (0f, 0f, 0.5f, 1f);
		Cameras.Instance.SecondCamera.gameObject.SetActive (true);
		SoundManager.Instance.PlayBgMusicRandom ();
		GameState = Game.GameState.Setup;
		UI.Instance.ShowPuzzleAndCubeAttackModeUI_CoOp (); ///////////UI
		// A negative saved time means no co-op record exists yet, so the placeholder 59:59:99 is
		// shown instead of a formatted time.
		if (MetaGameSystem.Instance.Records.RecordCoOpPuzzleModePlayTime < 0f) {//Set Records for... again...blah blah blah
			UI.Instance.HUD.CoOp.RecordPlayTimeVal.text = "59:59:99";
		}
		else if (MetaGameSystem.Instance.Records.RecordCoOpPuzzleModePlayTime >= 0f) {
			UI.Instance.HUD.CoOp.RecordPlayTimeVal.text = 
				Game.Instance.ReturnFormattedTimePlayed (MetaGameSystem.Instance.Records.RecordCoOpPuzzleModePlayTime);
		}
		UI.Instance.HUD.CoOp.RecordScoreVal.text = 
			Game.Instance.ReturnFormattedScore (MetaGameSystem.Instance.Records.RecordCoOpPuzzleModeScore);
		//This is for the cubes fading in/spawning sequence as this mode starts
		Game.Instance.CubesSetupFinished = false;
		Game.Instance.SetUpCubes ();///////////////////////////////////SETUP
		// The flag is cleared before SetUpCubes so that this loop waits until the cubes report
		// they are finished; if it is never set, play never starts.
		while (!Game.Instance.CubesSetupFinished) {
			yield return new WaitForFixedUpdate ();
		}
		ShowControlsOrStartPlay ();///////////////////////////////////LAST!
	}

	private void Play ()
	{
		// Time.deltaTime is scaled, so the play time stops while timeScale is zero.
		Game.Instance.PlaytimeTimer += Time.deltaTime;
		HandleCoOpInput ();////////////////////////////////CONTROLS STUFF
		Game.Instance.ProcessMultiplier_CoOp ();
		ProcessCoOpTwoCubesSelected ();
		UI.Instance.HUD.CoOp.CurrentPlayTimeVal.text = Game.Instance.ReturnFormattedTimePlayed (Game.Instance.PlaytimeTimer);
		Game.Instance.Cheat_FinishPuzzleModeTypeGame ();
		//LOSE/END Game - WHAT MAKES THE GAME END IN THIS MODE
		if (Game.Instance.Player1NumCubesLeft <= 0) {///////GAME END
			GameState = Game.GameState.Over;
			UI.Instance.HUDButtonsActive = false;
			Game.Instance.GameEndNextPopTime = Game.Instance.Timer + Game.WON_GAME_FIRST_POP_TIME;
			Game.Instance.NewRecordTimeAchieved = false;
			Game.Instance.NewRecordScoreAchieved = false;
			// Shorter is better: with a record of 120 seconds, a 95-second finish replaces it, and
			// a negative record is beaten by any finish.
			if (MetaGameSystem.Instance.Records.RecordCoOpPuzzleModePlayTime < 0f
				|| Game.Instance.PlaytimeTimer < MetaGameSystem.Instance.Records.RecordCoOpPuzzleModePlayTime) {
				Game.Instance.RecordRecordCoOpPuzzleModePlayTime ();
				Game.Instance.NewRecordTimeAchieved = true;
			}
			// Higher is better for score, and an equal score does not count as a new record.
			if (MetaGameSystem.Instance.Records.RecordCoOpPuzzleModeScore < Game.Instance.CurrentScore) {
				Game.Instance.RecordRecordCoOpPuzzleModeScore ();
				Game.Instance.NewRecordScoreAchieved = true;
			}
			//Game Won - Check for new high score.
			if (Game.Instance.NewRecordTimeAchieved && Game.Instance.NewRecordScoreAchieved) {
				UI.Instance.Screens.NewRecordTimeAndScore.gameObject.SetActive (true);
			}
			else if (Game.Instance.NewRecordTimeAchieved && !Game.Instance.NewRecordScoreAchieved) {
				UI.Instance.Screens.NewRecordTime.gameObject.SetActive (true);
			} 
			else if (Game.Instance.NewRecordScoreAchieved) {
				UI.Instance.Screens.NewRecordScore.gameObject.SetActive (true);
			}
			else {
				UI.Instance.Screens.PuzzleModeWon.gameObject.SetActive (true);
			}
			UI.Instance.ButtonsTemporarilyInactive (1f);
			Game.Instance.Timer = 0f;
			UI.Instance.TurnOnTimers ();
			if (App.Instance.AndroidPlatform == App.androidPlatform.Amazon) {
				// Both values are cast to long and truncated, so 95.8 seconds is sent as 95;
				// submission happens only on Amazon.
				SA_AmazonGameCircleManager.instance.SubmitLeaderBoardProgress ("RoseistryCoOpPuzzleModeTime", (long)Game.Instance.PlaytimeTimer);
				SA_AmazonGameCircleManager.instance.SubmitLeaderBoardProgress ("RoseistryCoOpPuzzleModeScore", (long)Game.Instance.CurrentScore);
			}
		}
	}

	private void Over ()
	{
		// Runs every frame while the state is Over.
		Game.Instance.DoGameEndPops ();
	}
	
	public void Restart ()
	{
		RestartPuzzleTypeGame ();
	}

	public void StartNew ()
	{
		Game.Instance.ClearGame ();
		if (!Game.Instance.ShowTimers) {
			UI.Instance.TurnOffTimers ();
		}
		OnEnable ();
	}

	protected override void DoWhenMatched ()
	{
        // Both timers are reset to 2.5 on each match, which restarts the combo window from full.
        Game.Instance.MultiplierTimer = PUZZLE_MODE_COMBO_TIME;
        Game.Instance.MultiplierDownTimer = PUZZLE_MODE_COMBO_TIME;
	}

}
