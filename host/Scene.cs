// Stands in for the Unity player's scene: the objects, their wired fields and button handlers, and the prefabs that
// Unity would load from the scene and prefab files, which are not written. Art and sounds are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Distance in world units from each camera to its pivot, used by CameraOn.
	/// </summary>
	public const float CAMERA_DISTANCE = 16f;
	/// <summary>
	/// Downward tilt in degrees that CameraOn gives each camera about its pivot's x axis.
	/// </summary>
	const float CAMERA_TILT = 30f;
	/// <summary>
	/// Length in seconds given to every background music clip; effect clips get 0.5.
	/// </summary>
	const float MUSIC_LENGTH = 30f;
	const string LIKE_URL = "https://www.facebook.com/";
	const string FOLLOW_URL = "https://twitter.com/";

	public static void Load (App.androidPlatform platform)
	{
		// Build runs only when Engine.Load calls the delegate, and the lambda captures platform
		// for it.
		Engine.Load (() => Build (platform));
	}

	static void Build (App.androidPlatform platform)
	{
		RenderSettings.skybox = new Material { name = "Skybox" };
		// Registers one cube prefab and one particles object per base cube type under two-digit
		// names; the prefab's type number is one less than its index, so i = 1 gives Cube01 with
		// type 0 and i = 12 gives Cube12 with type 11.
		for (int i = 1; i <= Game.NUM_BASE_CUBES; i++) {
			string index = i.ToString ("00");
			Resources.Add ("Istrys/Roseistry/Cubes/Cube" + index, CubePrefab ("Cube" + index, i - 1));
			Resources.Add ("Istrys/Roseistry/Particles/Particles" + index, new GameObject ("Particles" + index));
		}

		var app = Add<App> ("App", null);
		var game = Add<Game> ("Game", null);
		// The eight mode objects sit under Game, start inactive, and are each wired into
		// Game.GameModes.
		game.GameModes.SinglePlayerPuzzleMode = Add<PuzzleMode> ("SinglePlayerPuzzleMode", game.transform, false);
		game.GameModes.SinglePlayerCubeAttackMode = Add<CubeAttackMode> ("SinglePlayerCubeAttackMode", game.transform, false);
		game.GameModes.SinglePlayerStationaryCameraMode = Add<StationaryCameraMode> ("SinglePlayerStationaryCameraMode", game.transform, false);
		game.GameModes.SinglePlayerOneMinuteMode = Add<OneMinuteMode> ("SinglePlayerOneMinuteMode", game.transform, false);
		game.GameModes.SinglePlayerFiveMinutesMode = Add<FiveMinutesMode> ("SinglePlayerFiveMinutesMode", game.transform, false);
		game.GameModes.SinglePlayerTenMinutesMode = Add<TenMinutesMode> ("SinglePlayerTenMinutesMode", game.transform, false);
		game.GameModes.CoOpPuzzleMode = Add<CoOpPuzzleMode> ("CoOpPuzzleMode", game.transform, false);
		game.GameModes.VersusPuzzleMode = Add<VersusPuzzleMode> ("VersusPuzzleMode", game.transform, false);
		// AchievementsSystem shares the MetaGameSystem object; its reference goes to BuildMenus
		// for the follow button.
		var achievements = Add<MetaGameSystem> ("MetaGameSystem", null).gameObject.AddComponent<AchievementsSystem> ();
		Add<Prime31.IAPEventListner> ("IAPEventListner", null);

		var cameras = Add<Cameras> ("Cameras", null);
		// The second camera's pivot starts inactive under Cameras, and its camera takes the right
		// half of the screen; the first camera is a separate root object that covers the whole
		// screen.
		cameras.SecondCamera = Add<SecondCamera> ("SecondCamera", cameras.transform, false);
		cameras.SecondCamera.Camera = CameraOn (cameras.SecondCamera.transform, Game.CAMERA_MULTI_PLAYER_FOV, new Rect (0.5f, 0f, 0.5f, 1f));
		var firstCamera = Add<FirstCamera> ("FirstCamera", null);
		firstCamera.Camera = CameraOn (firstCamera.transform, Game.CAMERA_SINGLE_PLAYER_FOV, new Rect (0f, 0f, 1f, 1f));

		// The menus, the game screens and the HUD are all built as children of this UI root.
		var ui = Add<UI> ("UI", null);
		app.AndroidPlatform = platform;
		app.DebugText = Add<Text> ("DebugText", ui.transform);
		app.DebugText.gameObject.AddComponent<DebugText> ();
		BuildMenus (ui, achievements);
		BuildGameScreens (ui);
		BuildHUD (ui);

		// The sound manager object starts inactive; the company logo keeps its transform in
		// SoundManagerRoot.
		var soundManager = Add<SoundManager> ("SoundManagerRoot", null, false);
		// Two AudioSources sit on one object: the first is the music source that Host.Look checks
		// for playing music, and the second carries effects.
		soundManager.BgMusicAudioSource = soundManager.gameObject.AddComponent<AudioSource> ();
		soundManager.SoundFxAudioSource = soundManager.gameObject.AddComponent<AudioSource> ();
		var sounds = soundManager.gameObject.AddComponent<GameSounds> ();
		sounds.BgMusic_SplashScreen = Clip ("BgMusic_SplashScreen", MUSIC_LENGTH);
		sounds.BgMusic01 = Clip ("BgMusic01", MUSIC_LENGTH);
		sounds.BgMusic02 = Clip ("BgMusic02", MUSIC_LENGTH);
		sounds.BgMusic03 = Clip ("BgMusic03", MUSIC_LENGTH);
		sounds.BgMusic04 = Clip ("BgMusic04", MUSIC_LENGTH);
		sounds.CubeDeactivated = Clip ("CubeDeactivated", 0.5f);
		// One CubeSoundsSet per base cube type, each with two half-second clips; i runs from 0,
		// like the type numbers given to the prefabs above.
		sounds.CubeSounds = new CubeSoundsSet[Game.NUM_BASE_CUBES];
		for (int i = 0; i < Game.NUM_BASE_CUBES; i++) {
			sounds.CubeSounds [i] = new CubeSoundsSet { Sound = new[] { Clip ("Boing" + i, 0.5f), Clip ("Ding" + i, 0.5f) } };
		}

		var logo = Add<CompanyLogo> ("CompanyLogo", null);
		// All four logo images start at alpha 0, fully transparent.
		logo.The = Image ("The", logo.transform, 0f);
		logo.Weldelin = Image ("Weldelin", logo.transform, 0f);
		logo.Company = Image ("Company", logo.transform, 0f);
		logo.TM = Image ("TM", logo.transform, 0f);
		logo.SoundManagerRoot = soundManager.transform;
	}

	static void BuildMenus (UI ui, AchievementsSystem achievements)
	{
		// Splash starts inactive, like every screen built here; screen is reused below as the
		// parent for each screen's children.
		var splash = ui.Screens.Splash = Add<Splash> ("Splash", ui.transform, false);
		Transform screen = splash.transform;
		splash.GameLogo = Image ("GameLogo", screen, 1f);
		splash.PlayButton = Button ("PlayButton", screen, splash.PlayButtonPressed);
		splash.AchievementsButton = Button ("AchievementsButton", screen, splash.AchievementsButtonPressed);
		splash.LeaderboardsButton = Button ("LeaderboardsButton", screen, splash.LeaderboardsButtonPressed);
		// The lambdas bind the link argument, since the Button helper takes a parameterless
		// action.
		splash.LikeButton = Button ("LikeButton", screen, () => splash.LikeButtonPressed (LIKE_URL));
		splash.FollowButton = Button ("FollowButton", screen, () => splash.FollowButtonPressed (FOLLOW_URL));
		// The follow button gets a second listener; FollowButtonPressed was added first, so it
		// runs before the achievement check.
		splash.FollowButton.onClick.AddListener (achievements.CheckFollowedAchievement);
		splash.MoreGamesButton = Button ("MoreGamesButton", screen, splash.MoreGamesButtonPressed);
		splash.SettingsButton = Button ("SettingsButton", screen, splash.SettingsButtonPressed);
		splash.CreditsButton = Button ("CreditsButton", screen, splash.CreditsButtonPressed);
		splash.QuitButton = Button ("QuitButton", screen, splash.QuitButtonPressed);
		splash.CopyrightSign = Add<Text> ("CopyrightSign", screen);
		splash.CopyrightSign.text = "©";
		splash.CopyrightNotice = Add<Text> ("CopyrightNotice", screen);
		splash.CopyrightNotice.text = "Weldelin Company";
		// The message box is a Button on its own object, given an Image and the MsgBox script
		// whose MsgBoxPressed handles its click.
		splash.MsgBox = Add<Button> ("MsgBox", screen);
		splash.MsgBox.gameObject.AddComponent<Image> ();
		var msgBox = splash.MsgBox.gameObject.AddComponent<MsgBox> ();
		msgBox.DefaultImage = new Sprite { name = "DefaultMsgBoxImage" };
		splash.MsgBox.onClick.AddListener (msgBox.MsgBoxPressed);

		var modeChoice = ui.Screens.SingleCoOpOrVersus = Add<SingleCoOpOrVersus> ("SingleCoOpOrVersus", ui.transform, false);
		// These buttons are wired but not stored; only the two versus buttons are kept on the
		// screen script.
		Button ("SinglePlayerButton", modeChoice.transform, modeChoice.SinglePlayerButtonPressed);
		Button ("CoOpPuzzleModeButton", modeChoice.transform, modeChoice.CoOpPuzzleModeButtonPressed);
		modeChoice.VersusModesButton = Button ("VersusModesButton", modeChoice.transform, modeChoice.VersusModesButtonPressed);
		modeChoice.UnlockVersusModesButton = Button ("UnlockVersusModesButton", modeChoice.transform, modeChoice.UnlockVersusModesButtonPressed);

		var modes = ui.Screens.SinglePlayerModes = Add<SinglePlayerModes> ("SinglePlayerModes", ui.transform, false);
		Button ("PuzzleModeButton", modes.transform, modes.PuzzleModeButtonPressed);
		Button ("CubeAttackModeButton", modes.transform, modes.CubeAttackModeButtonPressed);
		Button ("StationaryCameraModeButton", modes.transform, modes.StationaryCameraModeButtonPressed);
		Button ("OneMinuteModeButton", modes.transform, modes.OneMinuteModeButtonPressed);
		Button ("FiveMinutesModeButton", modes.transform, modes.FiveMinutesModeButtonPressed);
		Button ("TenMinutesModeButton", modes.transform, modes.TenMinutesModeButtonPressed);

		var settings = ui.Screens.Settings = Add<Settings> ("Settings", ui.transform, false);
		screen = settings.transform;
		settings.MusicVolumeSlider = Add<Slider> ("MusicVolumeSlider", screen);
		settings.SoundFXVolumeSlider = Add<Slider> ("SoundFXVolumeSlider", screen);
		// The listeners look up SoundManager.Instance each time a value changes, not when the
		// scene is built.
		settings.MusicVolumeSlider.onValueChanged.AddListener (volume => SoundManager.Instance.SetMusicVolume (volume));
		settings.SoundFXVolumeSlider.onValueChanged.AddListener (volume => SoundManager.Instance.SetSoundFXVolume (volume));
		// Each on and off pair calls one shared handler.
		settings.TurnTimerOnButton = Button ("TurnTimerOnButton", screen, settings.TurnTimerOnOffButtonPressed);
		settings.TurnTimerOffButton = Button ("TurnTimerOffButton", screen, settings.TurnTimerOnOffButtonPressed);
		// The leaderboards pair is the only settings pair built inactive.
		settings.LeaderboardsOnButton = Button ("LeaderboardsOnButton", screen, settings.LeaderboardsOnOffButtonPressed, false);
		settings.LeaderboardsOffButton = Button ("LeaderboardsOffButton", screen, settings.LeaderboardsOnOffButtonPressed, false);
		settings.TurnWeldelinCompanyMsgOnButton = Button ("TurnWeldelinCompanyMsgOnButton", screen, settings.TurnWeldelinCompanyMsgOnOffButtonPressed);
		settings.TurnWeldelinCompanyMsgOffButton = Button ("TurnWeldelinCompanyMsgOffButton", screen, settings.TurnWeldelinCompanyMsgOnOffButtonPressed);
		settings.TurnSkyBoxOnBtn = Button ("TurnSkyBoxOnBtn", screen, settings.SkyboxOnOffButtonPressed);
		settings.TurnSkyBoxOffBtn = Button ("TurnSkyBoxOffBtn", screen, settings.SkyboxOnOffButtonPressed);
		Button ("ControlsButton", screen, settings.ControlsButtonPressed);
		Button ("ResetLocalRecordsButton", screen, settings.ResetLocalRecordsButtonPressed);
		Button ("BackButton", screen, settings.BackButtonPressed);

		var controls = ui.Screens.Controls = Add<Controls> ("Controls", ui.transform, false);
		// These buttons are stored in UI.Buttons.Controls, where GameMode.ShowControlsOrStartPlay
		// shows PlayButton and hides BackButton.
		ui.Buttons.Controls.ShowControlsAtGameStartBtn = Button ("ShowControlsAtGameStartBtn", controls.transform, controls.DoOrDontShowControlsAtGameStartButtonPressed);
		ui.Buttons.Controls.DoNotShowControlsAtGameStartBtn = Button ("DoNotShowControlsAtGameStartBtn", controls.transform, controls.DoOrDontShowControlsAtGameStartButtonPressed);
		// Splash also has a PlayButton; while both are active, Host.Press refuses PlayButton
		// alone, so it must be written Splash/PlayButton or Controls/PlayButton.
		ui.Buttons.Controls.PlayButton = Button ("PlayButton", controls.transform, controls.OkLetsPlayButtonPressed);
		ui.Buttons.Controls.BackButton = Button ("BackButton", controls.transform, controls.BackButtonPressed);

		var credits = ui.Screens.Credits = Add<Credits> ("Credits", ui.transform, false);
		Button ("ReturnToMainMenuButton", credits.transform, credits.ReturnToMainMenuButtonPressed);

		var moreGames = ui.Screens.MoreGames = Add<MoreGames> ("MoreGames", ui.transform, false);
		// The GameButton object gets its link fields first, and then a Button whose click calls
		// LoadURLInBrowser.
		var gameButton = Add<GameButton> ("GameButton", moreGames.transform);
		gameButton.GooglePlayLink = "https://play.google.com/store/apps/details?id=com.example.game";
		gameButton.AmazonLink = "https://www.amazon.com/gp/mas/dl/android?p=com.example.game";
		gameButton.iOSLink = "https://apps.apple.com/app/id000000000";
		gameButton.gameObject.AddComponent<Button> ().onClick.AddListener (gameButton.LoadURLInBrowser);
		Button ("BackButton", moreGames.transform, moreGames.BackButtonPressed);
	}

	static void BuildGameScreens (UI ui)
	{
		var pause = ui.Screens.Pause = Add<Pause> ("Pause", ui.transform, false);
		Button ("ResumeButton", pause.transform, pause.ResumeButtonPressed);
		Button ("RestartButton", pause.transform, pause.RestartButtonPressed);
		Button ("SettingsButton", pause.transform, pause.SettingsButtonPressed);
		// The pause screen's stop button uses a Stop component added to the pause object.
		Button ("StopButton", pause.transform, pause.gameObject.AddComponent<Stop> ().StopButtonPressed);

		var newRecordTimeAndScore = ui.Screens.NewRecordTimeAndScore = Add<NewRecordTimeAndScore> ("NewRecordTimeAndScore", ui.transform, false);
		// NewRecordTimeAndScore has a Next button plus the same start-new and stop buttons as the
		// end screens.
		Button ("NextButton", newRecordTimeAndScore.transform, newRecordTimeAndScore.NextButtonPressed);
		EndButtons (newRecordTimeAndScore.gameObject);
		// Each end screen is a plain inactive object; the lambda picks which Tweet method its
		// tweet button calls.
		ui.Screens.NewRecordTime = EndScreen ("NewRecordTime", ui, tweet => tweet.TweetRecordTimeButtonPressed);
		ui.Screens.NewRecordScore = EndScreen ("NewRecordScore", ui, tweet => tweet.TweetRecordScoreButtonPressed);
		ui.Screens.PuzzleModeWon = EndScreen ("PuzzleModeWon", ui, tweet => tweet.TweetWonButtonPressed);
		ui.Screens.TimedModeOver = EndScreen ("TimedModeOver", ui, tweet => tweet.TweetWonButtonPressed);
		ui.Screens.StationaryCameraModeWon = EndScreen ("StationaryCameraModeWon", ui, tweet => tweet.TweetWonButtonPressed);
		// A null handler builds the screen with no tweet button.
		ui.Screens.CubeAttackModeOver = EndScreen ("CubeAttackModeOver", ui, null);
		ui.Screens.Player1Won = EndScreen ("Player1Won", ui, null);
		ui.Screens.Player2Won = EndScreen ("Player2Won", ui, null);
		ui.Screens.PlayersTied = EndScreen ("PlayersTied", ui, null);
	}

	static GameObject EndScreen (string name, UI ui, Func<Tweet, Action> tweetHandler)
	{
		var screen = New (name, ui.transform, false);
		if (tweetHandler != null) {
			// The Tweet component is added to the screen first and then passed to tweetHandler,
			// which returns the method bound to that instance.
			Button ("TweetButton", screen.transform, tweetHandler (screen.AddComponent<Tweet> ()));
		}
		EndButtons (screen);
		return screen;
	}

	static void EndButtons (GameObject screen)
	{
		// Every end screen gets its own StartNew and Stop components, so each button's handler
		// runs on the screen that holds it.
		Button ("StartNewButton", screen.transform, screen.AddComponent<StartNew> ().StartNewButtonPressed);
		Button ("StopButton", screen.transform, screen.AddComponent<Stop> ().StopButtonPressed);
	}

	static void BuildHUD (UI ui)
	{
		// The HUD and its three groups are active, but every HUD button and text inside them
		// starts inactive.
		var hud = Add<HUD> ("HUD", ui.transform);
		Transform group = New ("SinglePlayer", hud.transform).transform;
		SinglePlayerHUDList singlePlayer = ui.HUD.SinglePlayer;
		singlePlayer.PauseButton = Button ("PauseButton", group, hud.PauseButtonPressed, false);
		// Single player has one reset button, bound to camera 1; co-op and versus below have one
		// per camera.
		singlePlayer.ResetCameraButton = Button ("ResetCameraButton", group, () => hud.ResetCameraButtonPressed (1), false);
		singlePlayer.HUDRestartButton = Button ("HUDRestartButton", group, hud.RestartButtonPressed, false);
		singlePlayer.HUDStartNewButton = Button ("HUDStartNewButton", group, hud.StartNewButtonPressed, false);
		// Values that show a number at once get a starting text; the rest start empty.
		singlePlayer.CurrentPlayTimeVal = HUDText ("CurrentPlayTimeVal", group, "00:00:00");
		singlePlayer.RecordPlayTimeVal = HUDText ("RecordPlayTimeVal", group);
		singlePlayer.CurrentScoreVal = HUDText ("CurrentScoreVal", group, "00000000");
		singlePlayer.RecordScoreVal = HUDText ("RecordScoreVal", group);
		singlePlayer.CurrentMultiplierVal = HUDText ("CurrentMultiplierVal", group, "1");
		singlePlayer.TimeRemainingLabel = HUDText ("TimeRemainingLabel", group, "Time Remaining");
		singlePlayer.TimeRemainingVal = HUDText ("TimeRemainingVal", group);
		singlePlayer.RecordClearedCubesLabel = HUDText ("RecordClearedCubesLabel", group, "Record Cleared Cubes");
		singlePlayer.RecordClearedCubesVal = HUDText ("RecordClearedCubesVal", group);
		singlePlayer.CurrentClearedCubesLabel = HUDText ("CurrentClearedCubesLabel", group, "Cleared Cubes");
		singlePlayer.CurrentClearedCubesVal = HUDText ("CurrentClearedCubesVal", group);

		group = New ("CoOp", hud.transform).transform;
		CoOpHUDList coOp = ui.HUD.CoOp;
		coOp.PauseButton = Button ("PauseButton", group, hud.PauseButtonPressed, false);
		coOp.ResetCamera1Button = Button ("ResetCamera1Button", group, () => hud.ResetCameraButtonPressed (1), false);
		coOp.ResetCamera2Button = Button ("ResetCamera2Button", group, () => hud.ResetCameraButtonPressed (2), false);
		coOp.CurrentPlayTimeVal = HUDText ("CurrentPlayTimeVal", group, "00:00:00");
		coOp.RecordPlayTimeVal = HUDText ("RecordPlayTimeVal", group);
		coOp.CurrentScoreVal = HUDText ("CurrentScoreVal", group, "00000000");
		coOp.RecordScoreVal = HUDText ("RecordScoreVal", group);
		coOp.CurrentMultiplierVal = HUDText ("CurrentMultiplierVal", group, "1");
		coOp.RecordClearedCubesVal = HUDText ("RecordClearedCubesVal", group);
		coOp.TimeRemainingVal = HUDText ("TimeRemainingVal", group);

		group = New ("Versus", hud.transform).transform;
		VersusHUDList versus = ui.HUD.Versus;
		versus.PauseButton = Button ("PauseButton", group, hud.PauseButtonPressed, false);
		versus.ResetCamera1Button = Button ("ResetCamera1Button", group, () => hud.ResetCameraButtonPressed (1), false);
		versus.ResetCamera2Button = Button ("ResetCamera2Button", group, () => hud.ResetCameraButtonPressed (2), false);
		versus.Player1ScoreVal = HUDText ("Player1ScoreVal", group);
		versus.Player2ScoreVal = HUDText ("Player2ScoreVal", group);
	}

	static GameObject CubePrefab (string name, int cubeTypeNum)
	{
		// The Collider and the Cube script sit on the root and the Renderer on the child Geom, so
		// a raycast hit lands on the object that holds the Cube, which GameMode.CubeAt and
		// Host.VisibleCubes both use.
		var cube = new GameObject (name);
		cube.AddComponent<Collider> ();
		var geom = New ("Geom", cube.transform);
		geom.AddComponent<Renderer> ();
		var script = cube.AddComponent<Cube> ();
		script.CubeTypeNum = cubeTypeNum;
		script.Geom = geom.transform;
		return cube;
	}

	// A pivot at the block's centre carries its camera, set back and above to show the whole block
	static Camera CameraOn (Transform pivot, float fieldOfView, Rect rect)
	{
		var camera = Add<Camera> ("Camera", pivot);
		camera.transform.localRotation = Quaternion.Euler (CAMERA_TILT, 0f, 0f);
		// The tilt is applied to a point straight behind the pivot: with 30 degrees and a distance
		// of 16, the camera sits 8 units above and about 13.86 behind, looking down at the pivot.
		camera.transform.localPosition = camera.transform.localRotation * new Vector3 (0f, 0f, -CAMERA_DISTANCE);
		camera.fieldOfView = fieldOfView;
		camera.rect = rect;
		return camera;
	}

	static AudioClip Clip (string name, float length)
	{
		// Clips carry only a name and a length.
		return new AudioClip { name = name, length = length };
	}

	static GameObject New (string name, Transform parent, bool active = true)
	{
		var gameObject = new GameObject (name);
		// A null parent leaves the object at the root; the active state is set after parenting.
		gameObject.transform.parent = parent;
		gameObject.SetActive (active);
		return gameObject;
	}

	static T Add<T> (string name, Transform parent, bool active = true) where T : Component
	{
		return New (name, parent, active).AddComponent<T> ();
	}

	static Button Button (string name, Transform parent, Action onClick, bool active = true)
	{
		var button = Add<Button> (name, parent, active);
		// The handler is the button's first listener; callers such as the follow button may add
		// more afterwards.
		button.onClick.AddListener (onClick);
		return button;
	}

	static Text HUDText (string name, Transform parent, string text = "")
	{
		// HUD texts start inactive, whatever text they are given.
		var label = Add<Text> (name, parent, false);
		label.text = text;
		return label;
	}

	static Image Image (string name, Transform parent, float alpha)
	{
		var image = Add<Image> (name, parent);
		// Images are white, so only alpha changes how they show.
		image.color = new Color (1f, 1f, 1f, alpha);
		return image;
	}
}
