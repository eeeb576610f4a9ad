using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// - Game.cs Summary -
/// 
/// Keeps track of current game/match.
/// Spawns all cubes
/// ALSO keep track of score, multipliers, etc.
/// Handles some misc things like settings toggles and high score
/// </summary>

public class Game : MonoBehaviour
{
	// QUICK CHANGE OUT CONST VALUES
	public const float MAX_SCREEN_SIZE_X										= 1280.0f; // 2 ^ 8 + 2 ^ 10
	public const float MAX_SCREEN_SIZE_Y										= 800.0f;
	/// <summary>
	/// Cube01..Cube54 and Particles01..Particles54 are loaded by this count. Four cubes per type
	/// gives 54 * 4 = 216, a full grid.
	/// </summary>
	public const int NUM_BASE_CUBES												= 54;
	/// <summary>
	/// The grid has this many slots on each axis. The derived constants are written as literals and
	/// must be kept in step if it changes: 216 = 6^3, 36 = 6^2, 30 = 6 * 5, 180 = 216 - 36.
	/// </summary>
	public const int NUM_CUBES_XYZ												= 6;
	public const int NUM_CUBES_XYZ_MINUS_ONE									= 5;
	/// <summary>
	/// A slot number packs a grid position as z * 36 + y * 6 + x, with each coordinate from 0 to 5.
	/// </summary>
	public const int NUM_SPAWNED_CUBES											= 216;
	public const int NUM_ROWS_SQUARED											= 36;
	/// <summary>
	/// Offset from a slot in the top row of a layer (y = 0) to the slot under it in the bottom row
	/// (y = 5).
	/// </summary>
	public const int NUM_ROWS_TIMES_FIVE										= 30;
	/// <summary>
	/// First slot of the last z layer. Slots at or above it have no layer behind them.
	/// </summary>
	public const int NUM_SPAWNED_CUBES_MINUS_NUM_ROWS_SQUARED					= 180;
	public const float CUBES_POSITION_SHIFT_VALUE								= 2.5f; //((NUM_CUBES_XYZ - 1) / 2) * CUBE_GAP_SIZE. Used to shift all cubes to center of the map.
	public const int INITIAL_SPAWNED_CUBE_XYZ									= NUM_CUBES_XYZ / 2;
	/// <summary>
	/// Slot 86 decodes to x = 2, y = 2, z = 2 (86 = 2 * 36 + 2 * 6 + 2). Setup floods outward from
	/// it.
	/// </summary>
	public const int NUM_CUBE_PUZZLE_MODE_INITIAL_SPAWN_SLOT					= 86;
	public const float GAME_SETUP_CUBE_APPEARANCE_GAP_TIME						= 0.005f;
	public const float GAME_SETUP_CUBE_APPEARANCE_TOTAL_TIME					= 2.376f;
	public const float GAME_SETUP_CUBES_FINISH_APPEARING_TIME					= 1.58f;
	public const float TIME_TO_WAIT_BEFORE_SPLASH_SCREEN_ON						= 1.5f;
	public const float GAME_SETUP_CAM_ROT_PER_SECOND_AT_START					= -40.0f;
	public const float GAME_SETUP_EASE_OUT_TIME									= 1.5f;
	public const float GAME_END_POP_NEXT_POP_TIME_MIN							= 0.05f;
	public const float GAME_END_POP_NEXT_POP_TIME_MAX							= 0.2f;
	public const float WON_GAME_FIRST_POP_TIME									= 1.0f;
	public const float GAME_END_POP_SPAWN_LOC_MIN								= -4.0f;
	public const float GAME_END_POP_SPAWN_LOC_MAX								= 4.0f;
	public const int PLAY_TIME_LABEL_GUITEXTS_FONT_SIZE_MAX						= 36;
	public const int PLAY_TIME_VALUE_GUITEXTS_FONT_SIZE_MAX						= 94;
	public const int CUSTOM_CURSOR_WIDTH_AND_HEIGHT								= 32;
	public const float RECORD_PLAY_TIME_LABEL_GUITEXTURE_MAX_WIDTH				= 286.0f;
	public const float RECORD_PLAY_TIME_LABEL_GUITEXTURE_MAX_HEIGHT				= 14.0f;
	public const float CURRENT_PLAY_TIME_LABEL_GUITEXTURE_MAX_WIDTH				= 306.0f;
	public const float CURRENT_PLAY_TIME_LABEL_GUITEXTURE_MAX_HEIGHT			= 14.0f;
	public const float PAUSE_BUTTON_GUITEXTURE_MAX_WIDTH						= 65.0f;
	public const float PAUSE_BUTTON_GUITEXTURE_MAX_HEIGHT						= 78.0f;
	public const float RESET_CAMERA_BUTTON_GUITEXTURE_MAX_WIDTH					= 78.0f;
	public const float RESET_CAMERA_BUTTON_GUITEXTURE_MAX_HEIGHT				= 78.0f;
	public const float UNDO_BUTTON_GUITEXTURE_MAX_WIDTH							= 143.0f;
	public const float UNDO_BUTTON_GUITEXTURE_MAX_HEIGHT						= 78.0f;
	public const float TIME_TO_WAIT_BEFORE_STARTING_CAM_ROTATION				= 0.1f;
	public const float CURRENT_ROT_AMT_DIVISION_FACTOR							= 2.0f;
	public const float CURRENT_STOP_DURATION_TRIGGER_DISTANCE					= 3.0f;
	public const float CURRENT_STOP_DURATION_CUT_OFF_TIME						= 0.25f;
	public const float MAX_LAST_ROT_VALUE										= 6.0f;
	public const float DRIFT_DURATION_DIVISION_FACTOR							= 10.0f;
	public const float TOUCH_MOVE_DURATION_CUT_OFF_VALUE						= 0.25f;
	public const float BASE_POINTS_PER_MATCH									= 10.0f;
	public const float CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MIN						= 4.0f;
	public const float CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX						= 24.0f;
	public const float CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_RANGE					= CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX - CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MIN;
	/// <summary>
	/// 30 minutes in seconds.
	/// </summary>
	public const float CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX_TIME				= 30 * 60;
	public const float TIME_BEFORE_GAME_END_BUTTONS_ACTIVE						= 0.75f;

	public const float CAMERA_SINGLE_PLAYER_FOV									= 42.0f; // set higher for if more screen rez aspect ratio
	public const float CAMERA_MULTI_PLAYER_FOV									= CAMERA_SINGLE_PLAYER_FOV + 11.0f;
	/// <summary>
	/// Seconds between one-step drops of the multiplier.
	/// </summary>
	private const float COMBO_TIME												= 2.5f;

	/// <summary>
	/// - Game States -
	/// </summary>
    public enum GameState { Setup, MidgameSetup, Play, Over };

	/// <summary>
	/// - Add Global Public Game Instance -
	/// </summary>
	public static Game Instance;

	/// <summary>
	/// - Add To Options -
	/// </summary>
	public bool ClearPlayerPrefs;
	public bool ActivateFinishCheat;
	public bool ShowTutorial;
	public bool TutorialWasShown;
	public bool ShowTimers;
	public bool ShowWeldelinCompanyMsgs;
	public bool ShowSkybox;

	/// <summary>
	/// - Game Mode Info -
	/// 
	/// Multiplayer For Now.
	/// </summary>
	public bool VersusMultiplayer;
	internal bool ChoseSideBySideOrHeadToHead;
	public bool MultiplayerIsSideBySide;
	internal bool IsGameMultiplayer;

	public GameModesList GameModes;

	/// <summary>
	/// - Achievements -
	/// </summary>
	public AchievementsList AchievementsInfo;

	/// <summary>
	/// - Match Stats -
	/// </summary>
	public float CubeTimer { get; set; }
	public int Player1NumSelectedCubes;
	public int Player1FirstSelectedCubeNum;
	public int Player1SecondSelectedCubeNum;
	public int Player2NumSelectedCubes;
	public int Player2FirstSelectedCubeNum;
	public int Player2SecondSelectedCubeNum;
	public GameObject CurrentCubeObject;
	public Cube CurrentCube;
	public float CurrentScore;
	public float Player1CurrentMultiplier;
	public float Player2CurrentMultiplier;
	public int Player1NumCubesLeft;
	public int Player2NumCubesLeft;
	public int NumClearedCubes;
	public int Player1Score;
	public int Player2Score;

	/// <summary>
	/// - Sprites/Particles -
	/// </summary>
	public GameObject[] Particles;

	/// <summary>
	///  - Cube Spawners -
	/// </summary>
	public GameObject[] BaseCubes;
	/// <summary>
	/// Indexed by slot number. An entry is null where no cube stands.
	/// </summary>
	public Cube[] SpawnedCubes;
	/// <summary>
	/// Open neighbour slots that are not yet filled, held as boxed ints.
	/// </summary>
	public ArrayList TestableSlotsList;
	public int CubeToBeTestedSlot;
	/// <summary>
	/// Marks slots already queued or filled during setup, indexed by slot number.
	/// </summary>
	public bool[] AlreadyUsedSlotsTrackingArray;
	public int SpawnedCubeType;
	public int CubeTypeNumRepeated;

	/// <summary>
	/// - Used To Prevent Finish Check Until Mouse Has Moved -
	/// </summary>
	public float MouseDeltaX { get; set; }
	public float MouseDeltaY { get; set; }
	public float MouseLastX { get; set; }
	public float MouseLastY { get; set; }

	/// <summary>
	/// - Time -
	/// </summary>
	public bool IsGameEndButtonActiveTime
	{
		get
		{
			// The end-of-game buttons become usable once Timer passes 0.75 s. Timer is advanced by
			// DoGameEndPops and cleared by Reset.
			if( Timer > TIME_BEFORE_GAME_END_BUTTONS_ACTIVE )
				return true;

			return false;
		}
	}
	public float Timer { get; set; }
	public float PlaytimeTimer { get; set; }
	public float GameEndNextPopTime { get; set; }

	/// <summary>
	/// - Actions -
	/// </summary>
	public bool NewRecordTimeAchieved { get; set; }
	public bool NewRecordScoreAchieved { get; set; }

	/// <summary>
	/// - Setup Actions -
	/// </summary>
	public bool CubesSetupFinished { get; set; }
	internal bool IsGameInProgress;
	internal float SharedFloat;
	/// <summary>
	/// Shared by ClearGame, the end pops and the cheat. Each one sets it before use.
	/// </summary>
	internal int RandInt;

	/// <summary>
	/// - Current Direction Of Movement -
	/// </summary>
    public float CurrentRotAmtX { get; set; }
    public float CurrentRotAmtY { get; set; }

	/// <summary>
	/// - Temp Floats -
	/// </summary>
	private float popSpawnX;
	private float popSpawnY;
	private float popSpawnZ;

	// Temp Vars For Formatted Played Time. For Garbage Collection
	private string timePlayedString;
	private float timePlayed_Hours;
	private float timePlayed_Minutes;
	private float timePlayed_Seconds;
	private float timePlayed_SubSeconds;
	private float playedTimerMinusTimePlayedHoursInSeconds;

	/// <summary>
	/// - Skybox -
	/// </summary>
	public Material SkyboxMaterial;

	/// <summary>
	/// - Temp Floats For Game Setup Camera Rotation -
	/// </summary>
	private float currentGameSetUpCameraRotationVal;

	/// <summary>
	/// TEMP VARIABLES
	/// </summary>
	private Touch touch;
	private RaycastHit hit;
	private Ray ray;
	private string stringToReturn;

	/// <summary>
	/// - For MULTIPLIER Timers -
	/// </summary>
	public float MultiplierTimer;
	public float MultiplierDownTimer;

	// Cube Spawning Temp Values
	private int spawnedCubeXRow;
	private int spawnedCubeYRow;
	private int spawnedCubeZRow;
	private int spawnedCubeYRowsStartSlotNum;
	private float spawnedCubeX;
	private float spawnedCubeY;
	private float spawnedCubeZ;

	/// <summary>
	/// - Awake -
	/// </summary>
	void Awake ()
    {
		// Add Global Public Game Instance
		Instance = this;

		// Add Base Cube Prefabs. Must be named Cube01 -> Cube54
		BaseCubes = new GameObject[ NUM_BASE_CUBES ];
		// Particles share their index with BaseCubes, so Particles[i] belongs to cube type i. The
		// pop effect uses the same index for particles and sound.
		Particles = new GameObject[ NUM_BASE_CUBES ];

		for( int i = 1; i <= NUM_BASE_CUBES; i++ )
		{
			string index;
			if( i < 10 ) // To allow for two digits
				index = "0" + i.ToString();
			else
				index = i.ToString();

			// Load the cubes
			BaseCubes[ i - 1 ] = Resources.Load( "Istrys/Roseistry/Cubes/Cube" + index ) as GameObject;

			// Load the particles
			Particles[ i - 1 ] = Resources.Load( "Istrys/Roseistry/Particles/Particles" + index ) as GameObject;
		}
		
		// Used For Testing Build - Delete All Player Prefs
		if( ClearPlayerPrefs )
			PlayerPrefs.DeleteAll();

		// Play Bg Music Ops
		if( !PlayerPrefs.HasKey( "PlayBgMusic" ) )
			PlayerPrefs.SetInt( "PlayBgMusic", 1 );

		// Play Sound Ops
		if( !PlayerPrefs.HasKey( "PlaySoundFX" ) )
			PlayerPrefs.SetInt( "PlaySoundFX", 1 );

		// Do Tutorial Ops
		if( !PlayerPrefs.HasKey( "ShowTutorial" ) )
			PlayerPrefs.SetInt( "ShowTutorial", 0 ); // Always 0 first time around. Player will toggle if wants to always show regardless.
		// ClearPlayerPrefs wipes storage before this seeding, so a cleared build starts with the
		// same defaults as a first run.
		if( PlayerPrefs.GetInt( "ShowTutorial" ) == 1 )
			ShowTutorial = true;
		else
			ShowTutorial = false;

		// Tutorial Was Shown Ops
		if( !PlayerPrefs.HasKey( "TutorialWasShown" ) )
			PlayerPrefs.SetInt( "TutorialWasShown", 0 );
		if( PlayerPrefs.GetInt( "TutorialWasShown" ) == 1 )
			TutorialWasShown = true;
		else
			TutorialWasShown = false;

		// Timers On Or Off
		if( !PlayerPrefs.HasKey( "ShowTimers" ) )
			PlayerPrefs.SetInt( "ShowTimers", 1 );
		if( PlayerPrefs.GetInt( "ShowTimers" ) == 1 )
			ShowTimers = true;
		else
			ShowTimers = false;
		
		// Weldelin Company Msgs On Or Off
		if( !PlayerPrefs.HasKey( "ShowMeldeNexMsgs" ) )
			PlayerPrefs.SetInt( "ShowMeldeNexMsgs", 1 );
		// The stored key name differs from the field. The toggle writes the same key, and renaming
		// it would orphan saved choices.
		if( PlayerPrefs.GetInt( "ShowMeldeNexMsgs" ) == 1 )
			ShowWeldelinCompanyMsgs = true;
		else
			ShowWeldelinCompanyMsgs = false;
		
		// Skybox On Or Off
		if( !PlayerPrefs.HasKey( "ShowSkybox" ) )
			PlayerPrefs.SetInt( "ShowSkybox", 1 );
		if( PlayerPrefs.GetInt( "ShowSkybox" ) == 1 )
			ShowSkybox = true;
		else
			ShowSkybox = false;

		// Show Versus Multiplayer Or Not
		if( !PlayerPrefs.HasKey( "VersusMultiplayer" ) )
			PlayerPrefs.SetInt( "VersusMultiplayer", 0 );
		// Stays off until SetAndSaveVersusMultiplayer stores 1.
		if( PlayerPrefs.GetInt( "VersusMultiplayer" ) == 1 )
			VersusMultiplayer = true;
		else
			VersusMultiplayer = false;

		LoadAchievements();

		// Get last Mouse Pos
		MouseLastX = Input.mousePosition.x;
		// Seeding the last position here keeps the first Update's delta near zero instead of the
		// full cursor position.
		MouseLastY = Input.mousePosition.y;

		// Store Main Game Skybox Material
		SkyboxMaterial = RenderSettings.skybox;

		// Set Up Vars
		Reset();
	}

	/// <summary>
	/// - LoadAchievements -
	/// 
	/// If first time playing, set achievements to false/unearned
	/// </summary>
	private void LoadAchievements()
	{
		// Check If First Time
		if( !PlayerPrefs.HasKey( "NoRotatingAround" ) )
			PlayerPrefs.SetInt( "NoRotatingAround", 0 );

		// Load Achieved No Rotate Around
		if( PlayerPrefs.GetInt( "NoRotatingAround" ) == 1 )
			AchievementsInfo.NoRotatingAround = true;
		else
			AchievementsInfo.NoRotatingAround = false;
	}

	/// <summary>
	/// - Reset() -
	/// </summary>
	public void Reset()
	{
		Timer						= 0.0f;
		PlaytimeTimer				= 0.0f;
		// Starts mid-cycle at 0.5. Update wraps it past 1.5.
		CubeTimer					= 0.5f;
		// A new array is made on every reset, so cubes held only by the old array can no longer be
		// reached through it. Delete them before calling this.
		SpawnedCubes				= new Cube[ NUM_SPAWNED_CUBES ];
		Player1NumCubesLeft			= 0;
		Player2NumCubesLeft			= 0;
		// -1 marks no selection.
		Player1FirstSelectedCubeNum	= -1;
		Player1SecondSelectedCubeNum= -1;
		Player2FirstSelectedCubeNum	= -1;
		Player2SecondSelectedCubeNum= -1;
		NumClearedCubes				= 0;
		Player1NumSelectedCubes		= 0;
		Player2NumSelectedCubes		= 0;
		CubeToBeTestedSlot			= NUM_CUBE_PUZZLE_MODE_INITIAL_SPAWN_SLOT;
		GameEndNextPopTime			= 0.0f;
		CurrentRotAmtX				= 0.0f;
		CurrentRotAmtY				= 0.0f;
		CurrentScore				= 0.0f;
		Player1CurrentMultiplier	= 1.0f;
		stringToReturn				= string.Empty;
		MultiplierTimer				= 0.0f;
		MultiplierDownTimer			= 0.0f;
		NewRecordTimeAchieved		= false;
		NewRecordScoreAchieved		= false;
		SpawnedCubeType				= 0;
		CubeTypeNumRepeated			= 0;
		spawnedCubeXRow				= 0;
		spawnedCubeYRow				= 0;
		spawnedCubeZRow				= 0;
		spawnedCubeYRowsStartSlotNum= 0;
		spawnedCubeX				= 0;
		spawnedCubeY				= 0;
		spawnedCubeZ				= 0;
		CubesSetupFinished			= false;
	}

	/// <summary>
	/// Update()
	/// </summary>
	protected virtual void Update()
	{
		// Start Cube Popping
		CubeTimer += Time.deltaTime / 2.0f; // Start At 0.5 To Keep Consistent
		// CubeTimer grows at half of real time. The first wrap comes 2 s after Reset (0.5 to 1.5),
		// and each later cycle takes 3 s.
		if( CubeTimer > 1.5f )
			CubeTimer = 0.0f;

		// Mouse
		MouseDeltaX = Input.mousePosition.x - MouseLastX;
		MouseDeltaY = Input.mousePosition.y - MouseLastY;
		// The last position is stored only after the deltas are taken, so each delta covers one
		// frame.
		MouseLastX = Input.mousePosition.x;
		MouseLastY = Input.mousePosition.y;
	}

	/// <summary>
	/// - Clear Game -
	/// </summary>
	public void ClearGame()
	{
		// Delete All Cubes In Scene And Reset
		for( int i = 0; i < NUM_SPAWNED_CUBES; i++ )
		{
			// If Spawned Cube Slot Is Full, Clear Cube
			if( SpawnedCubes[ i ] != null )
			{
				// Turn Cube Off If On
				if( SpawnedCubes[ i ].enabled )
					SpawnedCubes[ i ].TurnOff( false );

				// Cubes that are still on are turned off first, then every occupied slot is
				// deleted. The array keeps its references until Reset replaces it.
				SpawnedCubes[ i ].Delete();
			}
		}

		// Get Random Shape To Pop At End
		RandInt = Random.Range( 0, NUM_BASE_CUBES );

		// Play Cube Sound
		SoundManager.Instance.PlayCubeSound( RandInt );

		// Reset Camera Location
		FirstCamera.Instance.Reset();
		// The second camera is reset only in the two two-player puzzle modes.
		if( Instance.GameModes.CoOpPuzzleMode.gameObject.activeSelf || Instance.GameModes.VersusPuzzleMode.gameObject.activeSelf )
			SecondCamera.Instance.Reset();

		// Reset Time, Multipliers, Score, etc
		ResetCurrentScoreAndMultiplierAndPlaytime();
	}

	/// <summary>
	/// - Setup Cubes -
	/// </summary>
	public void SetUpCubes()
	{
		// The coroutine is started by name, so the method must keep the name SetupCubes;
		// StopCoroutine with the same string stops it.
		StartCoroutine( "SetupCubes" );
	}

	/// <summary>
	/// - Create & Spawn Cubes -
	/// </summary>
	private IEnumerator SetupCubes()
	{
		// HUD buttons stay off until the camera spin below has finished.
		UI.Instance.HUDButtonsActive = false;

		// Holds All Open Cube Slots Around An Existing Cube
		TestableSlotsList					= new ArrayList();

		// Spawn Middle Cube
		CubeToBeTestedSlot					= NUM_CUBE_PUZZLE_MODE_INITIAL_SPAWN_SLOT;
		// The centre slot is queued and marked used before the loop, so the flood starts from it.
		TestableSlotsList.Add( CubeToBeTestedSlot );
		AlreadyUsedSlotsTrackingArray		= new bool[NUM_SPAWNED_CUBES];

		// Set Central Cube To Touched
		AlreadyUsedSlotsTrackingArray[ CubeToBeTestedSlot ] = true;

		// Each of the 54 types goes in twice, 108 entries. Every pick spawns two cubes and then
		// drops that one entry, so the 216 spawns use all 108 entries and each type ends up on
		// exactly four cubes.
		ArrayList cubeTypes					= new ArrayList();
		for( int i = 0; i < NUM_BASE_CUBES; i++ )
		{
			// Add Each Cube Twice
			for( int j = 0; j < 2; j++ )
				cubeTypes.Add( i );
		}

		// Get Cube Type
		SpawnedCubeType 					= Random.Range( 0, cubeTypes.Count );
		CubeTypeNumRepeated 				= 0;

		int yieldCounter					= 0;
		float turnOnDelay					= 0.0f;

		// While slots off cube to spawn still exist
		while( TestableSlotsList.Count > 0 )
		{
			// After two cubes from the current entry, that entry is removed and a new one is
			// picked. The type's other entry stays in the pool and can still be picked later.
			if( CubeTypeNumRepeated == 2 )
			{
				cubeTypes.RemoveAt( SpawnedCubeType );
				SpawnedCubeType 		= Random.Range( 0, cubeTypes.Count );
				CubeTypeNumRepeated 	= 0;
			}

			yieldCounter++;

			// Nothing yields in this loop, so all cubes are instantiated in one frame. The
			// staggered appearance comes only from TurnOnDelay, which grows by 0.01 to 0.03 s
			// every fourth cube: 54 steps over 216 cubes, 0.54 to 1.62 s in all.
			if( yieldCounter > 3 )
			{
				turnOnDelay				+= Random.Range( 0.01f, 0.03f );
				yieldCounter 			= 0;
			}

			// Create Cube
			SpawnCube( ( int )cubeTypes[ SpawnedCubeType ], turnOnDelay, true );
			CubeTypeNumRepeated++;

			// Look and see what slots available around newly spawned cube and add to testable slot array if they're available
			ProcessAddingToTestableSlots( CubeToBeTestedSlot );

			// Get New Slot To Test
			if( TestableSlotsList.Count > 0 )
				CubeToBeTestedSlot			= ( int )TestableSlotsList[ Random.Range( 0, TestableSlotsList.Count ) ];
		}

		// Godlike Spin
		float targetAngle		= Random.Range( 320f, 395f ); // sweet spot from max of 370
		float currentAngle		= 0.0f;
		// After a full grid turnOnDelay is at least 0.54 s, so spinTime is never zero. For
		// example, 1.08 s of delay gives a 1.458 s spin.
		float spinTime			= turnOnDelay * 1.35f; // Slightly more than the 'popping' time 
		// Degrees per second needed to reach targetAngle in spinTime.
		float rotPerSecond		= targetAngle / spinTime;

		// The loop stops on the first frame that reaches the target, so the final angle can pass
		// it by up to one frame's step.
		while( currentAngle < targetAngle )
		{
			float rotThisFrame		= Time.deltaTime * rotPerSecond; // would be 0.02 if targeting 50fps
			FirstCamera.Instance.transform.Rotate( 0.0f, rotThisFrame, 0.0f, Space.World );

			// The second camera turns in step only in multiplayer.
			if( IsGameMultiplayer )
				SecondCamera.Instance.transform.Rotate( 0.0f, rotThisFrame, 0.0f, Space.World );

			currentAngle += rotThisFrame;

			yield return new WaitForFixedUpdate(); // Do Something Every Frame If Need Be
		}

		// Set only after the spin, so anything that waits on it also waits for the camera.
		CubesSetupFinished		= true;
		UI.Instance.HUDButtonsActive = true;
	}

	/// <summary>
	/// - Spawn Brand New Cubes -
	/// </summary>
	/// <param name="playSpawnSound">If <c>true</c> play spawn sound.</param>
	public void SpawnCubes( bool playSpawnSound )
	{
		// Two cubes of one type go on random open neighbour slots. The type is picked from all
		// base prefabs, not from the setup pool. Each pass needs at least one entry in
		// TestableSlotsList, and the second slot is picked only after the first slot's neighbours
		// have been queued.
		SpawnedCubeType = Random.Range( 0, BaseCubes.Length );

		// Get Random Cube To Cycle Through
		for( int i = 0; i < 2; i++ )
		{
			// Set Slot ForCube To Be Spawned
			CubeToBeTestedSlot = (int)TestableSlotsList[ Random.Range( 0, TestableSlotsList.Count ) ];
		
			// Create Cube
			SpawnCube( SpawnedCubeType, 0.0f, playSpawnSound );

			// Look and see what slots available around newly spawned cube and add to testable slot array if they're available
			ProcessAddingToTestableSlots( CubeToBeTestedSlot );
		}
	}
	
	/// <summary>
	/// - Spawn Cube -
	/// </summary>
	/// <param name="cubeTypeToSpawn">Cube type to spawn.</param>
	/// <param name="turnOnDelay">Turn on delay.</param>
	/// <param name="playSpawnSound">If <c>true</c> play spawn sound.</param>
	public void SpawnCube( int cubeTypeToSpawn, float turnOnDelay, bool playSpawnSound )
	{	
		// Get Cube's Col/Row/Height
		this.spawnedCubeZRow						= CubeToBeTestedSlot / NUM_ROWS_SQUARED;
		// Decode the slot: z = slot / 36, y = (slot - z * 36) / 6, and x is the remainder. Slot 86
		// gives (2, 2, 2) and a world position of (-0.5, -0.5, -0.5). Slot 215 gives (5, 5, 5) and
		// (2.5, 2.5, 2.5).
		this.spawnedCubeYRowsStartSlotNum			= this.spawnedCubeZRow * NUM_ROWS_SQUARED;
		this.spawnedCubeYRow						= ( CubeToBeTestedSlot - this.spawnedCubeYRowsStartSlotNum ) / NUM_CUBES_XYZ;
		// Get RemainingSmallestTerm
		this.spawnedCubeXRow						= CubeToBeTestedSlot - ( this.spawnedCubeYRowsStartSlotNum + this.spawnedCubeYRow * NUM_CUBES_XYZ );

		// RISE: First Axis
		this.spawnedCubeX				= this.spawnedCubeXRow - CUBES_POSITION_SHIFT_VALUE;

		// RUN: Second Axis As Soon As First Axis Is Filled
		this.spawnedCubeY				= this.spawnedCubeYRow - CUBES_POSITION_SHIFT_VALUE;
		
		// CROSS CUT Z NOW THAT WE HAVE Y
		this.spawnedCubeZ				= this.spawnedCubeZRow - CUBES_POSITION_SHIFT_VALUE;
		
		// Instantiate Cube Object
		GameObject cube					= Instantiate( BaseCubes[ cubeTypeToSpawn ], new Vector3( this.spawnedCubeX, this.spawnedCubeY, this.spawnedCubeZ ), Quaternion.identity ) as GameObject;

		// Get Cube Script And Set Info
		Cube newCube					= cube.GetComponent( "Cube" ) as Cube;
		// The component is looked up by its type name, so every base prefab needs a Cube
		// component.
		newCube.TurnOnDelay				= turnOnDelay;
		newCube.PlaySpawnSound			= playSpawnSound;

		// Get Cube Num
		newCube.CubeNum					= CubeToBeTestedSlot;

		// Place Cube In Movement Slot For Funcitonality
		SpawnedCubes[ CubeToBeTestedSlot ]= newCube;

		// Incremented for every cube placed, at setup or later. Only Reset and the puzzle cheat
		// set it back to 0.
		Player1NumCubesLeft++;
	}

	/// <summary>
	/// - Select Cube -
	/// 
	/// 1 Player Puzzle Mode Select Cube
	/// </summary>
	public void SelectCube_SinglePlayer( int cubeToSelectNum )
	{
		// If No Cubes Selected
		if( Player1NumSelectedCubes == 0 )
		{
			// A third selection while two are held is ignored until a deselect brings the count
			// back to one.
			Player1FirstSelectedCubeNum = cubeToSelectNum;
			Player1NumSelectedCubes++;
		}
		// 1 Cube Selected
		else if( Player1NumSelectedCubes == 1 )
		{
			Player1SecondSelectedCubeNum = cubeToSelectNum;
			Player1NumSelectedCubes++;
		}
	}

	/// <summary>
	/// - Deselect Current Selected Cubes -
	/// 
	/// 1 Player Puzzle Mode
	/// </summary>
	/// <param name="cubesAreSame">If set to <c>true</c> cubes are same.</param>
	public void DeselectSelectedCubes_SinglePlayer( bool cubesAreSame )
	{
		// Deselect The Selected Cubes
		if( !cubesAreSame )
		{
			// A real first selection is needed here, since -1 is not a valid index. The second
			// pick takes the first's place, so the count drops back to one either way.
			SpawnedCubes[ Player1FirstSelectedCubeNum ].Deselect();
			Player1FirstSelectedCubeNum = Player1SecondSelectedCubeNum;
		}

		// One Cube Is Now Selected
		Player1NumSelectedCubes = 1;

		// Play Deactivated Sound
		SoundManager.Instance.PlaySound( GameSounds.Instance.CubeDeactivated );
	}

	/// <summary>
	/// - Select Cube -
	/// 
	/// 2 Player Puzzle Mode Select Cube
	/// </summary>
	public void SelectCube_CoOp( int cubeToSelectNum, int playerNum )
	{
		// If Player1
		if( playerNum == 1 )
		{
			// If No Cubes Selected
			if( Player1NumSelectedCubes == 0 )
			{
				Player1FirstSelectedCubeNum = cubeToSelectNum;
				Player1NumSelectedCubes++;
			}
			// 1 Cube Selected
			else if( Player1NumSelectedCubes == 1 )
			{
				Player1SecondSelectedCubeNum = cubeToSelectNum;
				Player1NumSelectedCubes++;
			}
		}
		// Player 2
		else
		{
			// If No Cubes Selected
			if( Player2NumSelectedCubes == 0 )
			{
				// Reached for any playerNum other than 1.
				Player2FirstSelectedCubeNum = cubeToSelectNum;
				Player2NumSelectedCubes++;
			}
			// 1 Cube Selected
			else if( Player2NumSelectedCubes == 1 )
			{
				Player2SecondSelectedCubeNum = cubeToSelectNum;
				Player2NumSelectedCubes++;
			}
		}
	}

	/// <summary>
	/// - Select Cube Versus -
	/// 
	/// Versus 2 Player Puzzle Mode Select Cube.
	/// </summary>
	public void SelectCube_Versus( int cubeToSelectNum, int playerNum )
	{
		// If Player1
		if( playerNum == 1 )
		{
			// If No Cubes Selected
			if( Player1NumSelectedCubes == 0 )
			{
				Player1FirstSelectedCubeNum = cubeToSelectNum;
				Player1NumSelectedCubes++;
			}
			// 1 Cube Selected
			else if( Player1NumSelectedCubes == 1 )
			{
				Player1SecondSelectedCubeNum = cubeToSelectNum;
				Player1NumSelectedCubes++;
			}
		}
		// Player 2
		else
		{
			// If No Cubes Selected
			if( Player2NumSelectedCubes == 0 )
			{
				// Reached for any playerNum other than 1.
				Player2FirstSelectedCubeNum = cubeToSelectNum;
				Player2NumSelectedCubes++;
			}
			// 1 Cube Selected
			else if( Player2NumSelectedCubes == 1 )
			{
				Player2SecondSelectedCubeNum = cubeToSelectNum;
				Player2NumSelectedCubes++;
			}
		}
	}

	/// <summary>
	/// - Deselect Current Selected Cubes -
	/// 
	/// 2 Player Puzzle Mode
	/// </summary>
	/// <param name="cubesAreSame">If set to <c>true</c> cubes are same.</param>
	public void DeselectSelectedCubes_CoOp( bool cubesAreSame, int playerNum )
	{
		// Player1
		if( playerNum == 1 )
		{
			// Deselect The Selected Cubes
			if( !cubesAreSame )
			{
				SpawnedCubes[ Player1FirstSelectedCubeNum ].Deselect();
				Player1FirstSelectedCubeNum = Player1SecondSelectedCubeNum;
			}

			// One Cube Is Now Selected
			Player1NumSelectedCubes = 1;
		}
		// Player2
		else if( playerNum == 2 )
		{
			// Deselect The Selected Cubes
			if( !cubesAreSame )
			{
				// Only 1 and 2 are handled. Any other playerNum changes nothing and only plays the
				// sound below.
				SpawnedCubes[ Player2FirstSelectedCubeNum ].Deselect();
				Player2FirstSelectedCubeNum = Player2SecondSelectedCubeNum;
			}

			// One Cube Is Now Selected
			Player2NumSelectedCubes = 1;
		}

		// Play Deactivated Sound
		SoundManager.Instance.PlaySound( GameSounds.Instance.CubeDeactivated );
	}

	/// <summary>
	/// - Deselect Current Selected Cubes -
	/// 
	/// 2 Player Versus Puzzle Mode
	/// </summary>
	/// <param name="cubesAreSame">If set to <c>true</c> cubes are same.</param>
	public void DeselectSelectedCubes_Versus( bool cubesAreSame, int playerNum )
	{
		// Player1
		if( playerNum == 1 )
		{
			// Deselect The Selected Cubes
			if( !cubesAreSame )
			{
				SpawnedCubes[ Player1FirstSelectedCubeNum ].Deselect();
				Player1FirstSelectedCubeNum = Player1SecondSelectedCubeNum;
			}

			// One Cube Is Now Selected
			Player1NumSelectedCubes = 1;
		}
		// Player2
		else if( playerNum == 2 )
		{
			// Deselect The Selected Cubes
			if( !cubesAreSame )
			{
				SpawnedCubes[ Player2FirstSelectedCubeNum ].Deselect();
				Player2FirstSelectedCubeNum = Player2SecondSelectedCubeNum;
			}

			// One Cube Is Now Selected
			Player2NumSelectedCubes = 1;
		}

		// Play Deactivated Sound
		SoundManager.Instance.PlaySound( GameSounds.Instance.CubeDeactivated );
	}

	/// <summary>
	/// - Process Adding To Testable Slots -
	/// </summary>
	/// <param name="cubeToAddToTestableSlots">Cube to add to testable slots.</param>
	public void ProcessAddingToTestableSlots( int cubeToAddToTestableSlots )
	{
		// Start
		int tempFirstSlotNum	= 0;
		// 3 means the slot has neighbours on both sides of the axis being checked. 1 marks the low
		// edge and 2 the high edge.
		int sideCubeType		= 3;
		
		// 6 long
		while ( cubeToAddToTestableSlots >= tempFirstSlotNum )
		{
			// On Left
			if( cubeToAddToTestableSlots == tempFirstSlotNum )
				sideCubeType		= 1;
			// On Right
			if( cubeToAddToTestableSlots == tempFirstSlotNum + NUM_CUBES_XYZ - 1 )
				sideCubeType 		= 2;
			
			// Increment
			tempFirstSlotNum 		+= NUM_CUBES_XYZ;
		}
		
		// The loop above walks the row starts 0, 6, 12 and so on. x = 0 when the slot equals a
		// start and x = 5 when it equals start + 5. Slot 86 is neither, so 85 and 87 are both
		// queued.
		switch( sideCubeType )
		{
			// Left
			case 1:
				// Add Cube To Right Of This Cube
				AddToTestableSlotsIfOpen( cubeToAddToTestableSlots + 1 );
				break;
			// Right
			case 2:
				// Add Cube To Left Of This Cube
				AddToTestableSlotsIfOpen( cubeToAddToTestableSlots - 1 );
				break;
			// Middle
			case 3:
				// Add Cube To Left And Right Of This Cube
				AddToTestableSlotsIfOpen( cubeToAddToTestableSlots + 1 );
				AddToTestableSlotsIfOpen( cubeToAddToTestableSlots - 1 );
				break;
		}
		
		// Start Over
		tempFirstSlotNum		= 0;
		sideCubeType			= 3;

		// Row Tracking
		int tempRow				= 0;
		
		// Will Always Want To Loop Through All Same Y Rows
		while ( cubeToAddToTestableSlots >= tempFirstSlotNum )
		{		
			// On Top
			if( cubeToAddToTestableSlots == tempFirstSlotNum )
				sideCubeType		= 1;
			
			// On Bottom
			if( cubeToAddToTestableSlots == tempFirstSlotNum + NUM_ROWS_TIMES_FIVE )
				sideCubeType 		= 2;
			
			// Increment Next Spot
			tempRow++;
			// tempFirstSlotNum visits only the y = 0 slots of each layer: 0..5, then a jump of 30
			// to 36..41, and so on. The slot is top-most when it equals one of these and
			// bottom-most when it equals one of these plus 30.
			tempFirstSlotNum++;
			
			// If Done With This Row, Increment By Five Rows
			if( tempRow > NUM_CUBES_XYZ_MINUS_ONE )
			{
				tempFirstSlotNum 	+= NUM_ROWS_TIMES_FIVE;
				tempRow 			= 0;
			}
		}
		
		// Slot 86 has y = 2, so both 80 and 92 are queued.
		switch( sideCubeType )
		{
		// Top most
		case 1:
			// Add Cube To Below This Cube
			AddToTestableSlotsIfOpen( cubeToAddToTestableSlots + NUM_CUBES_XYZ );
			break;
		// Bottom most
		case 2:
			// Add Cube Above This Cube
			AddToTestableSlotsIfOpen( cubeToAddToTestableSlots - NUM_CUBES_XYZ );
			break;
		// Middle
		case 3:
			// Add Cube Below And Above This Cube
			AddToTestableSlotsIfOpen( cubeToAddToTestableSlots + NUM_CUBES_XYZ );
			AddToTestableSlotsIfOpen( cubeToAddToTestableSlots - NUM_CUBES_XYZ );
			break;
		}

		// Start Over
		sideCubeType		= 3;

		// Depth Tracking
		if( cubeToAddToTestableSlots < NUM_ROWS_SQUARED )
			sideCubeType		= 1;
		
		// Will Always Want To Loop Through All Same Y Rows
		if( cubeToAddToTestableSlots >= NUM_SPAWNED_CUBES_MINUS_NUM_ROWS_SQUARED )
			sideCubeType 		= 2;
		
		// Layer edges need no loop: slots below 36 are in the first z layer and slots from 180 up
		// are in the last. For slot 86 the z neighbours are 50 and 122.
		switch( sideCubeType )
		{
		// Top most
		case 1:
			// Add Cube To Below This Cube
			AddToTestableSlotsIfOpen( cubeToAddToTestableSlots + NUM_ROWS_SQUARED );
			break;
		// Bottom most
		case 2:
			// Add Cube Above This Cube
			AddToTestableSlotsIfOpen( cubeToAddToTestableSlots - NUM_ROWS_SQUARED );
			break;
		// Middle
		case 3:
			// Add Cube Below And Above This Cube
			AddToTestableSlotsIfOpen( cubeToAddToTestableSlots + NUM_ROWS_SQUARED );
			AddToTestableSlotsIfOpen( cubeToAddToTestableSlots - NUM_ROWS_SQUARED );
			break;
		}

		// Remove Self From Testable Slot
		int cubeToCheck			= 0;
		// Each slot enters the list at most once, so only one entry can match the slot being
		// removed.
		for( int i = 0; i < TestableSlotsList.Count; i++ )
		{
			cubeToCheck			= ( int )TestableSlotsList[ i ];
			if( cubeToCheck == cubeToAddToTestableSlots )
				TestableSlotsList.RemoveAt( i );
		}
	}

	/// <summary>
	/// - Add In Testable Slots If They're Open -
	/// </summary>
	/// <param name="slotToTest">Slot to test.</param>
	private void AddToTestableSlotsIfOpen( int slotToTest )
	{
		// A slot is marked used when it is queued, not when it is filled, so no slot is ever
		// queued twice. The centre slot is marked before setup starts, so it is never queued again
		// by a neighbour.
		if( AlreadyUsedSlotsTrackingArray[ slotToTest ] == false )
		{
			TestableSlotsList.Add( slotToTest );
			AlreadyUsedSlotsTrackingArray[ slotToTest ] = true;
		}
	}

	/// <summary>
	/// - Delete Spawned Cubes -
	/// 
	/// Save memory
	/// </summary>
	public void DeleteSpawnedCubes()
	{
		// Delete All Cubes
		for( int i = 0; i < NUM_SPAWNED_CUBES; i++ )
		{	
			// Unlike ClearGame, this deletes without turning cubes off first and leaves the
			// references in the array.
			if( SpawnedCubes[ i ] != null )
				SpawnedCubes[ i ].Delete();
		}
	}

	/// <summary>
	/// - Multiplier Processing -
	/// 
	/// 1 Player
	/// </summary>
	public void ProcessMultiplier_SinglePlayer()
	{
		// MultiplierTimer is only counted down here. MultiplierDownTimer drives the decay.
		MultiplierTimer -= Time.deltaTime;
		MultiplierDownTimer -= Time.deltaTime;

		// Down Timer Timeout
		if( MultiplierDownTimer < 0.0f && Player1CurrentMultiplier > 1.0f )
		{
			// The multiplier drops one step each time COMBO_TIME passes without the down timer
			// being refreshed, and never goes below 1. From 4 it shows 3 at timeout, 2 after 2.5 s
			// more and 1 after 5 s.
			Player1CurrentMultiplier--;
			MultiplierDownTimer		= COMBO_TIME;

			// Display Update
			UI.Instance.HUD.SinglePlayer.CurrentMultiplierVal.text = Player1CurrentMultiplier.ToString();
		}
	}

	/// <summary>
	/// - Multiplier Processing -
	/// 
	/// Split Screen
	/// </summary>
	public void ProcessMultiplier_CoOp()
	{
		// Same decay as single player, sharing player 1's multiplier and timers. Only the HUD
		// differs.
		MultiplierTimer -= Time.deltaTime;
		MultiplierDownTimer -= Time.deltaTime;

		// Down Timer Timeout
		if( MultiplierDownTimer < 0.0f && Player1CurrentMultiplier > 1.0f )
		{
			Player1CurrentMultiplier--;
			MultiplierDownTimer		= COMBO_TIME;

			// Display Update
			UI.Instance.HUD.CoOp.CurrentMultiplierVal.text = Player1CurrentMultiplier.ToString();
		}
	}

	/// <summary>
	/// - Give Points -
	/// 
	/// 1 Player
	/// </summary>
	public void GivePoints_SinglePlayer()
	{
		// Give Points
		CurrentScore			+= BASE_POINTS_PER_MATCH * Player1CurrentMultiplier;
		// Each match adds 10 times the multiplier, so multiplier 3 gives 30. The value is shown
		// without the zero padding of ReturnFormattedScore.
		UI.Instance.HUD.SinglePlayer.CurrentScoreVal.text = CurrentScore.ToString();
	}

	/// <summary>
	/// - Give Points -
	/// 
	/// Split Screen
	/// </summary>
	public void GivePoints_CoOp()
	{
		// Give Points
		CurrentScore			+= BASE_POINTS_PER_MATCH * Player1CurrentMultiplier;
		UI.Instance.HUD.CoOp.CurrentScoreVal.text = CurrentScore.ToString();
	}

	/// <summary>
	/// - Give Points Versus -
	/// 
	/// Player1
	/// </summary>
	public void GivePoints_Versus_Player1()
	{
		// Give Points
		Player1Score			+= 1;
		// Versus counts matches, one point each, with no multiplier.
		UI.Instance.HUD.Versus.Player1ScoreVal.text = Player1Score.ToString();
	}

	/// <summary>
	/// - Give Points Versus -
	/// 
	/// Player2
	/// </summary>
	public void GivePoints_Versus_Player2()
	{
		// Give Points
		Player2Score			+= 1;
		UI.Instance.HUD.Versus.Player2ScoreVal.text = Player2Score.ToString();
	}

	/// <summary>
	/// - Toggle Show Timers -
	/// </summary>
	public void ToggleShowTimers()
	{
		// On To Off
		if( ShowTimers )
		{
			ShowTimers				= false;
			PlayerPrefs.SetInt( "ShowTimers", 0 );
			UI.Instance.TurnOffTimers();
		}
		// Off To On
		else if( !ShowTimers )
		{
			ShowTimers				= true;
			PlayerPrefs.SetInt( "ShowTimers", 1 );
			UI.Instance.TurnOnTimers();
		}
	}

	/// <summary>
	/// - Toggle Tutorial Always Show -
	/// </summary>
	public void ToggleShowTutorial()
	{
		// On To Off
		if( ShowTutorial )
		{
			ShowTutorial			= false;
			PlayerPrefs.SetInt( "ShowTutorial", 0 );
		}
		// Off To On
		else if( !ShowTutorial )
		{
			ShowTutorial			= true;
			PlayerPrefs.SetInt( "ShowTutorial", 1 );
		}
	}

	/// <summary>
	/// - Toggle Show Weldelin Company Msgs -
	/// </summary>
	public void ToggleShowWeldelinCompanyMsgs()
	{
		// On To Off
		if( ShowWeldelinCompanyMsgs )
		{
			ShowWeldelinCompanyMsgs	= false;
			PlayerPrefs.SetInt( "ShowMeldeNexMsgs", 0 );
		}
		// Off To On
		else if( !ShowWeldelinCompanyMsgs )
		{
			ShowWeldelinCompanyMsgs	= true;
			PlayerPrefs.SetInt( "ShowMeldeNexMsgs", 1 );
		}
	}

	/// <summary>
	/// - Toggle Show Skybox -
	/// </summary>
	public void ToggleShowSkybox()
	{
		// On To Off
		if( ShowSkybox )
		{
			// Outside a game only the flag and the preference change. The render setting is left
			// as it is.
			ShowSkybox				= false;
			PlayerPrefs.SetInt( "ShowSkybox", 0 );

			// There Without Game In Progress, Skybox Is Null
			if( IsGameInProgress )
				RenderSettings.skybox	= null;
		}
		// Off To On
		else if( !ShowSkybox )
		{
			ShowSkybox				= true;
			PlayerPrefs.SetInt( "ShowSkybox", 1 );

			// Restores the material captured in Awake.
			if( IsGameInProgress )
				RenderSettings.skybox	= SkyboxMaterial;
		}
	}

	/// <summary>
	/// - Reset Local Record Score -
	/// </summary>
	public void ResetLocalRecordScore()
	{
		// Puzzle Mode Play Time And High Score
		PlayerPrefs.SetFloat( "RecordPlayTime", -1.0f ); // Start at -1 to avoid some printing issues for first play through
		// Each record is read back from PlayerPrefs, so memory and storage hold the same value.
		MetaGameSystem.Instance.Records.RecordPuzzleModePlayTime = PlayerPrefs.GetFloat( "RecordPlayTime" );
		PlayerPrefs.SetFloat( "RecordPuzzleModeScore", 0.0f );
		MetaGameSystem.Instance.Records.RecordPuzzleModeScore = PlayerPrefs.GetFloat( "RecordPuzzleModeScore" );

		// Cube Attack Mode Play Time And High Score
		PlayerPrefs.SetFloat( "RecordCubeAttackModePlayTime", -1.0f );
		MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime = PlayerPrefs.GetFloat( "RecordCubeAttackModePlayTime" );
		PlayerPrefs.SetFloat( "RecordCubeAttackModeScore", 0.0f );
		MetaGameSystem.Instance.Records.RecordCubeAttackModeScore = PlayerPrefs.GetFloat( "RecordCubeAttackModeScore" );

		// Arcade Mode Cleared Cubes
		PlayerPrefs.SetInt( "RecordOneMinuteModeClearedCubes", 0 );
		MetaGameSystem.Instance.Records.RecordOneMinuteModeClearedCubes = PlayerPrefs.GetInt( "RecordOneMinuteModeClearedCubes" );
		PlayerPrefs.SetInt( "RecordFiveMinutesModeClearedCubes", 0 );
		MetaGameSystem.Instance.Records.RecordFiveMinutesModeClearedCubes = PlayerPrefs.GetInt( "RecordFiveMinutesModeClearedCubes" );
		PlayerPrefs.SetInt( "RecordTenMinutesModeClearedCubes", 0 );
		MetaGameSystem.Instance.Records.RecordTenMinutesModeClearedCubes = PlayerPrefs.GetInt( "RecordTenMinutesModeClearedCubes" );

		// Co-Op Puzzle Mode Play Time And High Score
		PlayerPrefs.SetFloat( "RecordCoOpPuzzleModePlayTime", -1.0f );
		MetaGameSystem.Instance.Records.RecordCoOpPuzzleModePlayTime = PlayerPrefs.GetFloat( "RecordCoOpPuzzleModePlayTime" );
		PlayerPrefs.SetFloat( "RecordCoOpPuzzleModeScore", 0.0f );
		MetaGameSystem.Instance.Records.RecordCoOpPuzzleModeScore = PlayerPrefs.GetFloat( "RecordCoOpPuzzleModeScore" );

		// Update Text
		UI.Instance.HUD.SinglePlayer.RecordPlayTimeVal.text	= ReturnFormattedTimePlayed( 0.0f );
		// The HUD shows zero even though the play time records hold -1.
		UI.Instance.HUD.SinglePlayer.RecordScoreVal.text = ReturnFormattedScore( 0.0f );
		UI.Instance.HUD.SinglePlayer.RecordClearedCubesVal.text = "0";
		UI.Instance.HUD.CoOp.RecordPlayTimeVal.text	= ReturnFormattedTimePlayed( 0.0f );
		UI.Instance.HUD.CoOp.RecordScoreVal.text = ReturnFormattedScore( 0.0f );
		UI.Instance.HUD.CoOp.RecordClearedCubesVal.text = "0";
	}

	/// <summary>
	/// - Reset Current Score And Multiplier And Playtime -
	/// </summary>
	public void ResetCurrentScoreAndMultiplierAndPlaytime()
	{
		// PlayTime
		PlaytimeTimer						= 0.0f;
		UI.Instance.HUD.SinglePlayer.CurrentPlayTimeVal.text = ReturnFormattedTimePlayed( PlaytimeTimer );
		UI.Instance.HUD.CoOp.CurrentPlayTimeVal.text = ReturnFormattedTimePlayed( PlaytimeTimer );
		
		// Current Score
		CurrentScore						= 0.0f;
		UI.Instance.HUD.SinglePlayer.CurrentScoreVal.text = ReturnFormattedScore( CurrentScore );
		UI.Instance.HUD.CoOp.CurrentScoreVal.text = ReturnFormattedScore( CurrentScore );
		
		// Current Multiplier
		Player1CurrentMultiplier			= 1;
		UI.Instance.HUD.SinglePlayer.CurrentMultiplierVal.text = Player1CurrentMultiplier.ToString();
		UI.Instance.HUD.CoOp.CurrentMultiplierVal.text = Player1CurrentMultiplier.ToString();
	}

	/// <summary>
	/// - Record Puzzle Mode Play Time -
	/// </summary>
	public void RecordRecordPuzzleModePlayTime()
	{
		// No comparison is made here. The current value always replaces the stored record.
		MetaGameSystem.Instance.Records.RecordPuzzleModePlayTime	= PlaytimeTimer;
		PlayerPrefs.SetFloat( "RecordPlayTime", MetaGameSystem.Instance.Records.RecordPuzzleModePlayTime );
		UI.Instance.HUD.SinglePlayer.RecordPlayTimeVal.text	= ReturnFormattedTimePlayed( MetaGameSystem.Instance.Records.RecordPuzzleModePlayTime );
	}
	
	/// <summary>
	/// - Record CoOp Puzzle Mode Play Time -
	/// </summary>
	public void RecordRecordCoOpPuzzleModePlayTime()
	{
		MetaGameSystem.Instance.Records.RecordCoOpPuzzleModePlayTime	= PlaytimeTimer;
		PlayerPrefs.SetFloat( "RecordCoOpPuzzleModePlayTime", MetaGameSystem.Instance.Records.RecordCoOpPuzzleModePlayTime );
		UI.Instance.HUD.CoOp.RecordPlayTimeVal.text	= ReturnFormattedTimePlayed( MetaGameSystem.Instance.Records.RecordCoOpPuzzleModePlayTime );
	}

	/// <summary>
	/// - Record PuzzleModeScore -
	/// </summary>
	public void RecordRecordPuzzleModeScore()
	{
		MetaGameSystem.Instance.Records.RecordPuzzleModeScore		= CurrentScore;
		PlayerPrefs.SetFloat( "RecordPuzzleModeScore", MetaGameSystem.Instance.Records.RecordPuzzleModeScore );
		UI.Instance.HUD.SinglePlayer.RecordScoreVal.text = ReturnFormattedScore( MetaGameSystem.Instance.Records.RecordPuzzleModeScore );
	}
	
	/// <summary>
	/// - Record CoOp PuzzleModeScore -
	/// </summary>
	public void RecordRecordCoOpPuzzleModeScore()
	{
		MetaGameSystem.Instance.Records.RecordCoOpPuzzleModeScore	= CurrentScore;
		PlayerPrefs.SetFloat( "RecordCoOpPuzzleModeScore", MetaGameSystem.Instance.Records.RecordCoOpPuzzleModeScore );
		UI.Instance.HUD.CoOp.RecordScoreVal.text = ReturnFormattedScore( MetaGameSystem.Instance.Records.RecordCoOpPuzzleModeScore );
	}
	
	/// <summary>
	/// - Record Cube Attack Mode Play Time -
	/// </summary>
	public void RecordRecordCubeAttackModePlayTime()
	{
		MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime = PlaytimeTimer;
		PlayerPrefs.SetFloat( "RecordCubeAttackModePlayTime", MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime );
		UI.Instance.HUD.SinglePlayer.RecordPlayTimeVal.text	= ReturnFormattedTimePlayed( MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime );
	}
	
	/// <summary>
	/// - Record CubeAttackModeScore -
	/// </summary>
	public void RecordRecordCubeAttackModeScore()
	{
		MetaGameSystem.Instance.Records.RecordCubeAttackModeScore = CurrentScore;
		PlayerPrefs.SetFloat( "RecordCubeAttackModeScore", MetaGameSystem.Instance.Records.RecordCubeAttackModeScore );
		UI.Instance.HUD.SinglePlayer.RecordScoreVal.text = ReturnFormattedScore( MetaGameSystem.Instance.Records.RecordCubeAttackModeScore );
	}

	/// <summary>
	/// - Record OneMinuteModeClearedCubes -
	/// </summary>
	public void RecordRecordOneMinuteModeClearedCubes()
	{
		MetaGameSystem.Instance.Records.RecordOneMinuteModeClearedCubes = NumClearedCubes;
		PlayerPrefs.SetInt( "RecordOneMinuteModeClearedCubes", MetaGameSystem.Instance.Records.RecordOneMinuteModeClearedCubes );
		UI.Instance.HUD.SinglePlayer.RecordClearedCubesVal.text = MetaGameSystem.Instance.Records.RecordOneMinuteModeClearedCubes.ToString();
	}

	/// <summary>
	/// - Record FiveMinutesModeClearedCubes -
	/// </summary>
	public void RecordRecordFiveMinutesModeClearedCubes()
	{
		MetaGameSystem.Instance.Records.RecordFiveMinutesModeClearedCubes = NumClearedCubes;
		PlayerPrefs.SetInt( "RecordFiveMinutesModeClearedCubes", MetaGameSystem.Instance.Records.RecordFiveMinutesModeClearedCubes );
		UI.Instance.HUD.SinglePlayer.RecordClearedCubesVal.text = MetaGameSystem.Instance.Records.RecordFiveMinutesModeClearedCubes.ToString();
	}

	/// <summary>
	/// - Record TenMinutesModeClearedCubes -
	/// </summary>
	public void RecordRecordTenMinutesModeClearedCubes()
	{
		MetaGameSystem.Instance.Records.RecordTenMinutesModeClearedCubes = NumClearedCubes;
		PlayerPrefs.SetInt( "RecordTenMinutesModeClearedCubes", MetaGameSystem.Instance.Records.RecordTenMinutesModeClearedCubes );
		UI.Instance.HUD.SinglePlayer.RecordClearedCubesVal.text = MetaGameSystem.Instance.Records.RecordTenMinutesModeClearedCubes.ToString();
	}

	/// <summary>
	/// - Format Time Played For Display -
	/// </summary>
	/// <returns>The formatted time played.</returns>
	/// <param name="timeToFormat">Time to format.</param>
	public string ReturnFormattedTimePlayed( float timeToFormat )
	{
		// Reset
		timePlayedString				= string.Empty;

		// Hours Are Divisible By 3600
		timePlayed_Hours				= ( int )( timeToFormat / 3600 );

		// One Hour Or More
		if( timePlayed_Hours >= 1.0f ) // Will Be 0.? With Float Division So Need To Be Careful
		{
			// Any time of an hour or more collapses to this text.
			timePlayedString		= "Hour+";
		}
		// Format Time
		else
		{
			// Get Remaining Time From Hours
			playedTimerMinusTimePlayedHoursInSeconds	= timeToFormat - ( timePlayed_Hours * 3600 );

			// Divide By 60 Since 60 Seconds In Minute
			timePlayed_Minutes			= ( int )( playedTimerMinusTimePlayedHoursInSeconds / 60 );

			// Get Remaining Seconds From Minutes
			timePlayed_Seconds			= ( int ) ( playedTimerMinusTimePlayedHoursInSeconds - ( timePlayed_Minutes * 60 ) );

			// Set SubSeconds Next
			timePlayed_SubSeconds		= ( int )( ( timeToFormat - ( int )timeToFormat ) * 100 );

			// Format String Time Played Space Prefixes
			if( timePlayed_Minutes < 10  )
				timePlayedString		+= "0";
			// Produces MM:SS:CC with hundredths truncated, not rounded. 75.25 gives "01:15:25" and
			// 0 gives "00:00:00".
			timePlayedString			= timePlayedString + timePlayed_Minutes.ToString() + ":";

			if( timePlayed_Seconds < 10 )
				timePlayedString		+= "0";
			timePlayedString			= timePlayedString + timePlayed_Seconds.ToString() + ":";

			if( timePlayed_SubSeconds < 10 )
				timePlayedString		+= "0";
			timePlayedString			+= timePlayed_SubSeconds.ToString();
		}

		return timePlayedString;
	}
	
	/// <summary>
	/// - Format Score To Display -
	/// </summary>
	/// <returns>The formatted score.</returns>
	/// <param name="scoreToFormat">Score to format.</param>
	public string ReturnFormattedScore( float scoreToFormat )
	{
		// Reset String To Return
		stringToReturn				= string.Empty;

		// Format String With Prefix Zero Tags
		// Zeros Up To Ten Million
		if( scoreToFormat < 10000000 )
			stringToReturn			+= "0";

		// Zeros Up To 1 Million
		if( scoreToFormat < 1000000 )
			stringToReturn			+= "0";

		// Zeros Up To 100 Thousands
		if( scoreToFormat < 100000 )
			stringToReturn			+= "0";

		// Zeros Up To 10 Thousands
		if( scoreToFormat < 10000 )
			stringToReturn			+= "0";

		// Zeros Up To 1 Thousands
		if( scoreToFormat < 1000 )
			stringToReturn			+= "0";

		// Zeros Up To 100
		if( scoreToFormat < 100 )
			stringToReturn			+= "0";

		// Zeros Up To 10
		if( scoreToFormat < 10 )
			stringToReturn			+= "0";

		// Format Without Decimals
		stringToReturn				+= scoreToFormat.ToString("F0");

		// The score is padded to eight digits below ten million, so 1234 gives "00001234". Ten
		// million or more is shown without padding.
		return stringToReturn;
	}
	
	/// <summary>
	/// - Return Formatted Play Time For Twitter -
	/// </summary>
	public string ReturnFormattedPlayTimeForTwitter( bool returnRecordPlayTime )
	{
		// Reset String To Return
		string stringToReturn		= string.Empty;

		// Hours Are Divisible By 3600
		if( returnRecordPlayTime )
		{
			// The text is URL-encoded for a Twitter message, with %20 standing for a space. The
			// record time comes from whichever single-player mode is active.
			if( Instance.GameModes.SinglePlayerPuzzleMode.gameObject.activeSelf )
				timePlayed_Hours		= ( int )( MetaGameSystem.Instance.Records.RecordPuzzleModePlayTime / 3600 );
			else if( Instance.GameModes.SinglePlayerCubeAttackMode.gameObject.activeSelf )
				timePlayed_Hours		= ( int )( MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime / 3600 );
		}
		else
			timePlayed_Hours		= ( int )( PlaytimeTimer / 3600 );

		// One Hour Or More
		if( timePlayed_Hours >= 1.0f ) // Will Be 0.? With Float Division So Need To Be Careful
		{
			stringToReturn			= "Hour%20Plus";
		}
		// Format Time
		else
		{
			// Set Means Per Game Mode
			if( returnRecordPlayTime ) // Post Twitter Msg For High Score Time
			{
				if( Instance.GameModes.SinglePlayerPuzzleMode.gameObject.activeSelf )
				{
					// Get Remaining Time From Hours
					playedTimerMinusTimePlayedHoursInSeconds	= MetaGameSystem.Instance.Records.RecordPuzzleModePlayTime - ( timePlayed_Hours * 3600 );

					// Set SubSeconds Next
					timePlayed_SubSeconds		= ( int )( ( MetaGameSystem.Instance.Records.RecordPuzzleModePlayTime - ( int )MetaGameSystem.Instance.Records.RecordPuzzleModePlayTime ) * 100 );
				}
				else if( Instance.GameModes.SinglePlayerCubeAttackMode.gameObject.activeSelf )
				{
					// Get Remaining Time From Hours
					playedTimerMinusTimePlayedHoursInSeconds	= MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime - ( timePlayed_Hours * 3600 );
					
					// Set SubSeconds Next
					timePlayed_SubSeconds		= ( int )( ( MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime - ( int )MetaGameSystem.Instance.Records.RecordCubeAttackModePlayTime ) * 100 );
				}

				// Divide By 60 Since 60 Seconds In Minute
				timePlayed_Minutes			= ( int )( playedTimerMinusTimePlayedHoursInSeconds / 60 );

				// Get Remaining Seconds From Minutes
				timePlayed_Seconds			= ( int ) ( playedTimerMinusTimePlayedHoursInSeconds - ( timePlayed_Minutes * 60 ) );
			}
			else // Post Twitter Msg For Current Playtime
			{
				// Get Remaining Time From Hours
				playedTimerMinusTimePlayedHoursInSeconds	= PlaytimeTimer - ( timePlayed_Hours * 3600 );

				// Divide By 60 Since 60 Seconds In Minute
				timePlayed_Minutes			= ( int )( playedTimerMinusTimePlayedHoursInSeconds / 60 );

				// Get Remaining Seconds From Minutes
				timePlayed_Seconds			= ( int ) ( playedTimerMinusTimePlayedHoursInSeconds - ( timePlayed_Minutes * 60 ) );

				// Set SubSeconds Next
				timePlayed_SubSeconds		= ( int )( ( PlaytimeTimer - ( int )PlaytimeTimer ) * 100 );
			}

			// Format String Time Played Space Prefixes
			// Do Not Add Minutes Tag & Display If 0 Minutes Passed
			if( timePlayed_Minutes > 0 )
			{
				// Singular only at exactly one minute. With zero minutes the minutes part is left
				// out.
				if( timePlayed_Minutes == 1.0f )
					stringToReturn			= stringToReturn + "%20" + timePlayed_Minutes.ToString() + "%20Minute";
				else
					stringToReturn			= stringToReturn + "%20" + timePlayed_Minutes.ToString() + "%20Minutes";

				stringToReturn				+= "%20and";
			}

			// Whole Seconds, 0 Too, Before The Subseconds
			stringToReturn			= stringToReturn + "%20" + timePlayed_Seconds.ToString() + ".";

			// Pad Subseconds To Two Digits
			if( timePlayed_SubSeconds < 10 )
				stringToReturn			+= "0";

			// 75.25 s gives "%201%20Minute%20and%2015.25%20Seconds", and 9.5 s gives
			// "%209.50%20Seconds".
			stringToReturn				+= timePlayed_SubSeconds.ToString();
			stringToReturn				+= "%20Seconds";
		}

		return stringToReturn;
	}

	/// <summary>
	/// - Do Game End Pops -
	/// </summary>
	public void DoGameEndPops()
	{
		// Timer advances on every call, so the end buttons wait 0.75 s counted by these calls.
		Timer += Time.deltaTime;

		// Pop At Random Times But Get A Popping Feeling'ish
		if( Timer > GameEndNextPopTime )
		{
			// Spawn Cube At Position
			popSpawnX				= Random.Range( GAME_END_POP_SPAWN_LOC_MIN, GAME_END_POP_SPAWN_LOC_MAX );
			popSpawnY				= Random.Range( GAME_END_POP_SPAWN_LOC_MIN, GAME_END_POP_SPAWN_LOC_MAX );
			popSpawnZ				= Random.Range( GAME_END_POP_SPAWN_LOC_MIN, GAME_END_POP_SPAWN_LOC_MAX );

			// Get Random Shape To Pop
			RandInt					= Random.Range( 0, NUM_BASE_CUBES );

			// At most one pop per call, placed anywhere in a cube from -4 to 4 on each axis. The
			// same index picks the particles and the sound.
			Instantiate( Instance.Particles[ RandInt ], new Vector3( popSpawnX, popSpawnY, popSpawnZ ), Quaternion.identity );
			
			// Play Cube Sound
			SoundManager.Instance.PlayCubeSound( RandInt );

			// The next pop comes 0.05 to 0.2 s after the current Timer.
			GameEndNextPopTime		= Timer + Random.Range( GAME_END_POP_NEXT_POP_TIME_MIN, GAME_END_POP_NEXT_POP_TIME_MAX );
		}
	}

	/// <summary>
	/// - Set And Save VersusMultiplayer To True -
	/// 
	/// When Player 2 Wins, Multiplayer Unlocks.
	/// </summary>
	public void SetAndSaveVersusMultiplayer()
	{
		// Stored at once, so Awake restores it on the next launch.
		VersusMultiplayer = true;
		PlayerPrefs.SetInt( "VersusMultiplayer", 1 );
		Debug.Log( "Versus Multiplayer Enabled." );
	}

	#region: Cheats

	/// <summary>
	/// - Cheat Methods -
	/// 
	/// Finishes completely through the puzzle game mode.
	/// </summary>
	public void Cheat_FinishPuzzleModeTypeGame()
	{
		// Single use: the flag is cleared after firing and must be set again for another use.
		if( ActivateFinishCheat )
		{	
			// Delete All Cubes In Scene And Reset
			for( int i = 0; i < NUM_SPAWNED_CUBES; i++ )
			{
				// If Spawned Cube Slot Is Full, Clear Cube
				if( SpawnedCubes[ i ] != null )
				{
					// Turn Cube Off If On
					if( SpawnedCubes[ i ].enabled )
						SpawnedCubes[ i ].TurnOff( false );

					SpawnedCubes[ i ].Delete();
				}
			}
			
			// Get Random Shape To Pop At End
			RandInt	= Random.Range( 0, NUM_BASE_CUBES );
			
			// Play Cube Sound
			SoundManager.Instance.PlayCubeSound( RandInt );

			// Reset Camera Location
			FirstCamera.Instance.Reset();

			// Reset Cubes Left To Zero For 1 Player Puzzle Mode Right Now
			Player1NumCubesLeft = 0;
			ActivateFinishCheat = false;
		}
	}

	/// <summary>
	/// - Cheat Methods -
	/// 
	/// Finishes completely through the 1-Player TIMED game modes.
	/// </summary>
	public void Cheat_FinishTimedModeGame_SinglePlayer()
	{
		if( ActivateFinishCheat )
		{	
			// Kick 'Em Out Of Game
			PlaytimeTimer					= 0.0f;
			// In timed modes PlaytimeTimer is shown as time remaining, so zero displays
			// "00:00:00".
			UI.Instance.HUD.SinglePlayer.TimeRemainingVal.text = Instance.ReturnFormattedTimePlayed( Instance.PlaytimeTimer );

			ActivateFinishCheat = false;
		}
	}

	/// <summary>
	/// - Cheat Methods -
	/// 
	/// Finishes completely through the 2-Player TIMED game modes.
	/// </summary>
	public void Cheat_FinishTimedModeGame_CoOp()
	{
		if( ActivateFinishCheat )
		{	
			// Kick 'Em Out Of Game
			PlaytimeTimer					= 0.0f;
			UI.Instance.HUD.CoOp.TimeRemainingVal.text	= Instance.ReturnFormattedTimePlayed( Instance.PlaytimeTimer );
			
			ActivateFinishCheat = false;
		}
	}

	#endregion
}
