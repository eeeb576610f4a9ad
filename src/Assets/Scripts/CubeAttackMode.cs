using UnityEngine;
using System.Collections;

/// <summary>
/// Endless mode: cubes arrive in waves, and the game ends once the board holds NUM_SPAWNED_CUBES.
/// </summary>
public class CubeAttackMode : GameMode
{
	public static CubeAttackMode Instance;
	private const float CUBE_ATTACK_MODE_COMBO_TIME = 1f;
	
	private float cubeAttackModeCubeSpawnTimer;
	private float cubeAttackModeCurrentCubeSpawnTime;
	private int cubeAttackModeNumPairsToSpawn;
	
	private void Awake ()
	{
		Instance = this;
	}

	private void Start ()
	{
	}

	private void OnEnable ()
	{
		StartCoroutine ("Setup");
	}
	
	private void Update ()
	{  //Key presses and updates
		// Only Play is driven here. Unlike co-op, the Over state calls nothing each frame.
		if (GameState == Game.GameState.Play) {
			Play ();
		}
	}

	private IEnumerator Setup ()
	{	
		Game.Instance.Reset ();//Important! Must be called first...
		Game.Instance.IsGameInProgress = true;
		if (!Game.Instance.ShowSkybox) {
			RenderSettings.skybox = null;
		}
		SoundManager.Instance.PlayBgMusicRandom ();
		cubeAttackModeCubeSpawnTimer = 0f;
		cubeAttackModeCurrentCubeSpawnTime = Game.CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MIN;
		cubeAttackModeNumPairsToSpawn = 1;
		GameState = Game.GameState.Setup;
		UI.Instance.ShowPuzzleAndCubeAttackModeUI_SinglePlayer ();
		if (MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime < 0f) {
			UI.Instance.HUD.SinglePlayer.RecordPlayTimeVal.text = "59:59:99";
		} 
		else if (MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime >= 0f) {
			UI.Instance.HUD.SinglePlayer.RecordPlayTimeVal.text = 
				Game.Instance.ReturnFormattedTimePlayed (MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime);
		}
		UI.Instance.HUD.SinglePlayer.RecordScoreVal.text = 
			Game.Instance.ReturnFormattedScore (MetaGameSystem.Instance.Records.RecordCubeAttackModeScore);
		///Sets up camera (this is done for every game mode, but it does matter exactly when...not all the same).
		FirstCamera.Instance.transform.Rotate (0, 45f, 0, Space.Self);
		Game.Instance.SpawnedCubeType = Random.Range (0, Game.Instance.BaseCubes.Length);//This is the first type of cube to be spawned....
		Game.Instance.CubeTypeNumRepeated = 0;
		// The eight starting slots, listed in pairs.
		int[] cubeSlotToSpawnInto = 
		{
			86, 129,
			87, 128,
			92, 123,
			93, 122
		};
		Game.Instance.TestableSlotsList = new ArrayList ();
		
		Game.Instance.AlreadyUsedSlotsTrackingArray = new bool[Game.NUM_SPAWNED_CUBES];
		Game.Instance.AlreadyUsedSlotsTrackingArray [Game.Instance.CubeToBeTestedSlot] = true;
		
		// All eight are marked used before any spawn, so the second loop runs with every starting
		// slot already taken.
		for (int i = 0; i < 8; i++) {
			Game.Instance.CubeToBeTestedSlot = cubeSlotToSpawnInto [i];
			Game.Instance.AlreadyUsedSlotsTrackingArray [Game.Instance.CubeToBeTestedSlot] = true;
		}
		for (int i = 0; i < 8; i++) {
			Game.Instance.CubeToBeTestedSlot = cubeSlotToSpawnInto [i];
			Game.Instance.TestableSlotsList.Add (Game.Instance.CubeToBeTestedSlot);
			// The type is rerolled after every two spawns, so the start gives four same-type
			// pairs, e.g. A A B B C C A A.
			if (Game.Instance.CubeTypeNumRepeated == 2) {
				Game.Instance.SpawnedCubeType = Random.Range (0, Game.Instance.BaseCubes.Length);
				Game.Instance.CubeTypeNumRepeated = 0;
			}
			Game.Instance.SpawnCube (Game.Instance.SpawnedCubeType, 0f, true);
			Game.Instance.CubeTypeNumRepeated++;
			Game.Instance.ProcessAddingToTestableSlots (Game.Instance.CubeToBeTestedSlot);
			Game.Instance.RandInt = Random.Range (0, Game.NUM_BASE_CUBES);
			SoundManager.Instance.PlayCubeSound (Game.Instance.RandInt);
			// The gap spaces out each cube's appearance and sound.
			yield return new WaitForSeconds (Game.GAME_SETUP_CUBE_APPEARANCE_GAP_TIME);
		}
		ShowControlsOrStartPlay ();
	}

	private void Play ()
	{
		Game.Instance.PlaytimeTimer += Time.deltaTime;
		HandleSinglePlayerInput ();
		Game.Instance.ProcessMultiplier_SinglePlayer ();
		ProcessSinglePlayerTwoCubesSelected ();
		UI.Instance.HUD.SinglePlayer.CurrentPlayTimeVal.text = Game.Instance.ReturnFormattedTimePlayed (Game.Instance.PlaytimeTimer);
		// Wave spawning runs only while the board is not full.
		if (Game.Instance.Player1NumCubesLeft < Game.NUM_SPAWNED_CUBES) {
			//Randomly, after cubeAttackModeCurrentCubeSpawnTime has passed...
			//...or all cubes have been cleared...
			cubeAttackModeCubeSpawnTimer += Time.deltaTime;
			// A wave fires when the interval passes, or at once if the board was emptied.
			if (cubeAttackModeCubeSpawnTimer > cubeAttackModeCurrentCubeSpawnTime 
				|| Game.Instance.Player1NumCubesLeft == 0) {
				//"Keep letting the amount of cubes in each wave decrease and then increase to a
				//certain number, then stay at that "max" number of cubes for the rest of the game....
				//so if you started with eight cubes the first time, then the number of cubes in each wave should keep increasing
				//but then when they get to say...oh, I don't know..like 24 cubes, they just stay at 24 for the rest of the game."
				
				//If under 30 minutes ( 1800 seconds), there will slowly decrease overall
				//...otherwise, interval is 24 seconds, which should be the equivalent
				//of 24, 48, or 72 cubes...
				//This interval ranges from 4 seconds at the beginning (theoritically...it never really starts at 4)...
				//to a maximum of 24
				if (Game.Instance.PlaytimeTimer > Game.CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX_TIME) {
					cubeAttackModeCurrentCubeSpawnTime = Game.CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX;
				}
				else {
					// Linear ramp: at half of MAX_TIME the interval is MIN + RANGE/2. Past
					// MAX_TIME it holds at MAX.
					cubeAttackModeCurrentCubeSpawnTime = Game.CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MIN + Game.Instance.PlaytimeTimer / Game.CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX_TIME * Game.CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_RANGE;
				}
				// The interval's whole seconds give the number of SpawnCubes calls, e.g. 7.8 gives
				// 7.
				cubeAttackModeNumPairsToSpawn = (int)cubeAttackModeCurrentCubeSpawnTime;
				for (int i = 0; i < cubeAttackModeNumPairsToSpawn; i++) {
					// Checked on every call, so a wave stops as soon as the board fills.
					if (Game.Instance.Player1NumCubesLeft < Game.NUM_SPAWNED_CUBES) {
						Game.Instance.SpawnCubes (true);
					}
				}
				cubeAttackModeCubeSpawnTimer = 0f;//...then reset the timer.
			}
		}
		// Reaching a full board ends the game.
		if (Game.Instance.Player1NumCubesLeft >= Game.NUM_SPAWNED_CUBES) {//If this condition isn't made, game ends as soon as cubes are cleared
			GameState = Game.GameState.Over;
			UI.Instance.HUDButtonsActive = false;
			Game.Instance.NewRecordTimeAchieved = false;
			Game.Instance.NewRecordScoreAchieved = false;
			// Here a longer survival time is the record, the reverse of puzzle mode. A negative
			// stored value means no record yet.
			if (MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime < 0f
			 || Game.Instance.PlaytimeTimer > MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime)
			{
				Game.Instance.RecordRecordCubeAttackModePlayTime ();
				Game.Instance.NewRecordTimeAchieved = true;
			}
			if (MetaGameSystem.Instance.Records.RecordCubeAttackModeScore < Game.Instance.CurrentScore)
			{
				Game.Instance.RecordRecordCubeAttackModeScore ();
				Game.Instance.NewRecordScoreAchieved = true;
			}
			//Game Over - Check for new high score.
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
				UI.Instance.Screens.CubeAttackModeOver.gameObject.SetActive (true);
			}
			UI.Instance.ButtonsTemporarilyInactive (1f);
			Game.Instance.Timer = 0f;
			UI.Instance.TurnOnTimers ();
			if (App.Instance.AndroidPlatform == App.androidPlatform.Amazon) {
				SA_AmazonGameCircleManager.instance.SubmitLeaderBoardProgress ("RoseistryCubeAttackModeTime", (long)Game.Instance.PlaytimeTimer);
				SA_AmazonGameCircleManager.instance.SubmitLeaderBoardProgress ("RoseistryCubeAttackModeScore", (long)Game.Instance.CurrentScore);
			}
		}
	}

	public void Restart ()
	{
		// Restart does the same as a fresh start in this mode.
		StartNew ();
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
		Game.Instance.MultiplierTimer = CUBE_ATTACK_MODE_COMBO_TIME;
		Game.Instance.MultiplierDownTimer = CUBE_ATTACK_MODE_COMBO_TIME;
		//Delete the matched cubes
		Game.Instance.SpawnedCubes [Game.Instance.Player1FirstSelectedCubeNum].Delete ();
		Game.Instance.TestableSlotsList.Add (Game.Instance.Player1FirstSelectedCubeNum);//Re-add the deleted cubes to available testable slots list...
		Game.Instance.SpawnedCubes [Game.Instance.Player1SecondSelectedCubeNum].Delete ();
		Game.Instance.TestableSlotsList.Add (Game.Instance.Player1SecondSelectedCubeNum);//Re-add the deleted cubes to available testable slots list...
	}

}
