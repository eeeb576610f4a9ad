/*
 * Base behaviour for the game modes: it turns touch or mouse input into either a cube selection,
 * found by a raycast from the player's camera, or a turn of that camera's pivot. Selections live
 * in Game's per-player count and cube number fields. Once a player holds two cubes, the process
 * methods either pop a same-type pair, score it and clear the selection, or deselect the pair. In
 * versus, popped cubes are also dropped from the other player's selection. HandleSinglePlayerInput
 * and DoWhenMatched are virtual, and RestartPuzzleTypeGame puts cubes, counters, scores and
 * cameras back to their start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMode : MonoBehaviour
{
	public Game.GameState GameState;

	public void ShowControlsOrStartPlay ()
	{
		// The controls screen appears the first time, or whenever ShowTutorial is set; otherwise
		// play starts at once.
		if (!Game.Instance.TutorialWasShown || Game.Instance.ShowTutorial) {
			UI.Instance.Screens.Controls.gameObject.SetActive (true);
			//Controls.OnEnable sets these for the route from Settings
			UI.Instance.Buttons.Controls.PlayButton.gameObject.SetActive (true);
			UI.Instance.Buttons.Controls.BackButton.gameObject.SetActive (false);
		}
		else {
			SetModeToPlay ();
		}
	}

	public void SetModeToPlay ()
	{
		// Entering play sets time back to normal speed and activates the HUD buttons.
		GameState = Game.GameState.Play;
		Time.timeScale = 1f;
		UI.Instance.HUDButtonsActive = true;
	}

	protected virtual void HandleSinglePlayerInput ()
	{
		// Touch comes first; mouse input is read only when no finger is down.
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
				// Only a single tap selects, so a second quick tap does nothing.
				if (touch.tapCount == 1) {
					ProcessSinglePlayerSelectionInput (touch.position);
				}
			}
			else if (touch.phase == TouchPhase.Moved) {
				TurnCamera (FirstCamera.Instance.transform, touch.deltaPosition);
			}
		}
		else if (Input.GetMouseButtonDown (0)) {
			ProcessSinglePlayerSelectionInput (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
		}
		else if (Input.GetMouseButton (0)) {
			// A held mouse button turns the first camera by the mouse movement stored in Game.
			TurnCamera (FirstCamera.Instance.transform, new Vector2 (Game.Instance.MouseDeltaX, Game.Instance.MouseDeltaY));
		}
	}

	protected void ProcessSinglePlayerSelectionInput (Vector2 position)
	{
		Cube cube = CubeAt (FirstCamera.Instance.Camera, position);
		if (cube != null) {
			cube.Select_SinglePlayer ();
		}
	}

	protected void HandleCoOpInput ()
	{
		HandleTwoPlayerInput (false);
	}

	protected void HandleVersusInput ()
	{
		HandleTwoPlayerInput (true);
	}

	//The left half of the screen is player 1's, the right half player 2's
	private void HandleTwoPlayerInput (bool versus)
	{
		// Each touch is handled on its own, so both players can act in the same frame.
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (touch.phase == TouchPhase.Began) {
				SelectTwoPlayerCube (touch.position, versus);
			}
			else if (touch.phase == TouchPhase.Moved) {
				// The camera's parent is the pivot that turns.
				TurnCamera (PlayerCamera (touch.position).transform.parent, touch.deltaPosition);
			}
		}
		if (Input.touchCount == 0) {
			Vector2 position = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			if (Input.GetMouseButtonDown (0)) {
				SelectTwoPlayerCube (position, versus);
			}
			else if (Input.GetMouseButton (0)) {
				TurnCamera (PlayerCamera (position).transform.parent, new Vector2 (Game.Instance.MouseDeltaX, Game.Instance.MouseDeltaY));
			}
		}
	}

	private void SelectTwoPlayerCube (Vector2 position, bool versus)
	{
		Camera camera = PlayerCamera (position);
		// Any camera other than the first belongs to player 2.
		int playerNum = camera == FirstCamera.Instance.Camera ? 1 : 2;
		Cube cube = CubeAt (camera, position);
		if (cube != null && versus) {
			cube.Select_Versus (playerNum);
		}
		else if (cube != null) {
			cube.Select_CoOp (playerNum);
		}
	}

	private Camera PlayerCamera (Vector2 position)
	{
		// Points left of the first camera's right edge go to that camera: with xMax 0.5 on an
		// 800-pixel screen, x below 400 is player 1.
		if (position.x < FirstCamera.Instance.Camera.rect.xMax * Screen.width) {
			return FirstCamera.Instance.Camera;
		}
		return SecondCamera.Instance.Camera;
	}

	private Cube CubeAt (Camera camera, Vector2 position)
	{
		RaycastHit hit;
		if (Physics.Raycast (camera.ScreenPointToRay (position), out hit)) {
			// Null when the object that was hit has no Cube.
			return hit.collider.GetComponent<Cube> ();
		}
		return null;
	}

	//A drag turns the camera around the block
	private void TurnCamera (Transform pivot, Vector2 movement)
	{
		// The drag distance divided by CURRENT_ROT_AMT_DIVISION_FACTOR gives degrees; x yaws the
		// pivot about world up, and y pitches it about its own x axis.
		Game.Instance.CurrentRotAmtX = movement.x / Game.CURRENT_ROT_AMT_DIVISION_FACTOR;
		Game.Instance.CurrentRotAmtY = movement.y / Game.CURRENT_ROT_AMT_DIVISION_FACTOR;
		pivot.Rotate (0f, Game.Instance.CurrentRotAmtX, 0f, Space.World);
		pivot.Rotate (-Game.Instance.CurrentRotAmtY, 0f, 0f, Space.Self);
	}

	protected void ProcessSinglePlayerTwoCubesSelected ()
	{
		Game game = Game.Instance;
		if (game.Player1NumSelectedCubes == 2
			&& PairMatched (game.Player1FirstSelectedCubeNum, game.Player1SecondSelectedCubeNum, game.DeselectSelectedCubes_SinglePlayer)) {
			RaiseMultiplier (UI.Instance.HUD.SinglePlayer.CurrentMultiplierVal);
			game.GivePoints_SinglePlayer ();
			DoWhenMatched ();
			ClearSelection (ref game.Player1NumSelectedCubes, ref game.Player1FirstSelectedCubeNum, ref game.Player1SecondSelectedCubeNum);
		}
	}

	protected void ProcessCoOpTwoCubesSelected ()
	{
		Game game = Game.Instance;
		if (game.Player1NumSelectedCubes == 2
			&& PairMatched (game.Player1FirstSelectedCubeNum, game.Player1SecondSelectedCubeNum, same => game.DeselectSelectedCubes_CoOp (same, 1))) {
			CoOpMatched ();
			ClearSelection (ref game.Player1NumSelectedCubes, ref game.Player1FirstSelectedCubeNum, ref game.Player1SecondSelectedCubeNum);
		}
		if (game.Player2NumSelectedCubes == 2
			&& PairMatched (game.Player2FirstSelectedCubeNum, game.Player2SecondSelectedCubeNum, same => game.DeselectSelectedCubes_CoOp (same, 2))) {
			CoOpMatched ();
			ClearSelection (ref game.Player2NumSelectedCubes, ref game.Player2FirstSelectedCubeNum, ref game.Player2SecondSelectedCubeNum);
		}
	}

	private void CoOpMatched ()
	{
		RaiseMultiplier (UI.Instance.HUD.CoOp.CurrentMultiplierVal);
		Game.Instance.GivePoints_CoOp ();
		DoWhenMatched ();
	}

	protected void ProcessVersusTwoCubesSelected ()
	{
		Game game = Game.Instance;
		if (game.Player1NumSelectedCubes == 2
			&& PairMatched (game.Player1FirstSelectedCubeNum, game.Player1SecondSelectedCubeNum, same => game.DeselectSelectedCubes_Versus (same, 1))) {
			game.GivePoints_Versus_Player1 ();
			DoWhenMatched ();
			//The matched cubes leave the other player's selection
			DropFromSelection (game.Player1FirstSelectedCubeNum, ref game.Player2NumSelectedCubes, ref game.Player2FirstSelectedCubeNum, ref game.Player2SecondSelectedCubeNum);
			DropFromSelection (game.Player1SecondSelectedCubeNum, ref game.Player2NumSelectedCubes, ref game.Player2FirstSelectedCubeNum, ref game.Player2SecondSelectedCubeNum);
			// Player 1's selection is cleared only after its cube numbers have been used to drop
			// those cubes from player 2's selection.
			ClearSelection (ref game.Player1NumSelectedCubes, ref game.Player1FirstSelectedCubeNum, ref game.Player1SecondSelectedCubeNum);
		}
		if (game.Player2NumSelectedCubes == 2
			&& PairMatched (game.Player2FirstSelectedCubeNum, game.Player2SecondSelectedCubeNum, same => game.DeselectSelectedCubes_Versus (same, 2))) {
			game.GivePoints_Versus_Player2 ();
			DoWhenMatched ();
			DropFromSelection (game.Player2FirstSelectedCubeNum, ref game.Player1NumSelectedCubes, ref game.Player1FirstSelectedCubeNum, ref game.Player1SecondSelectedCubeNum);
			DropFromSelection (game.Player2SecondSelectedCubeNum, ref game.Player1NumSelectedCubes, ref game.Player1FirstSelectedCubeNum, ref game.Player1SecondSelectedCubeNum);
			ClearSelection (ref game.Player2NumSelectedCubes, ref game.Player2FirstSelectedCubeNum, ref game.Player2SecondSelectedCubeNum);
		}
	}

	//The same cube twice, or two types: deselected. One type: a match, both cubes pop
	private bool PairMatched (int firstCubeNum, int secondCubeNum, System.Action<bool> deselectSelectedCubes)
	{
		// Cube numbers index SpawnedCubes.
		Cube first = Game.Instance.SpawnedCubes [firstCubeNum];
		Cube second = Game.Instance.SpawnedCubes [secondCubeNum];
		if (first == second || first.CubeTypeNum != second.CubeTypeNum) {
			// The callback learns whether the same cube was picked twice.
			deselectSelectedCubes (first == second);
			return false;
		}
		// Only the first cube is turned off with true.
		first.TurnOff (true);
		second.TurnOff (false);
		// The single cubes-left count drops by two, whichever player made the match.
		Game.Instance.Player1NumCubesLeft -= 2;
		return true;
	}

	//A match made before the combo time runs out raises the multiplier
	private void RaiseMultiplier (Text multiplierVal)
	{
		if (Game.Instance.MultiplierTimer > 0f) {
			// The multiplier held in Player1CurrentMultiplier is raised and shown, for co-op as
			// well.
			Game.Instance.Player1CurrentMultiplier++;
			multiplierVal.text = Game.Instance.Player1CurrentMultiplier.ToString ();
		}
	}

	private void DropFromSelection (int cubeNum, ref int numSelected, ref int firstCubeNum, ref int secondCubeNum)
	{
		// Example: the other player holds 5 then 7; dropping 5 leaves 7 alone as first, and
		// dropping 7 leaves 5 as first, both with a count of 1.
		if (numSelected == 2 && secondCubeNum == cubeNum) {
			numSelected = 1;
			secondCubeNum = -1;
		}
		if (numSelected > 0 && firstCubeNum == cubeNum) {
			numSelected--;
			firstCubeNum = secondCubeNum;
			secondCubeNum = -1;
		}
	}

	private void ClearSelection (ref int numSelected, ref int firstCubeNum, ref int secondCubeNum)
	{
		numSelected = 0;
		firstCubeNum = -1;
		secondCubeNum = -1;
	}

	protected virtual void DoWhenMatched ()
	{
	}

	public void RestartPuzzleTypeGame ()
	{
		Game game = Game.Instance;
		foreach (Cube cube in game.SpawnedCubes) {
			// Popped cubes, which are disabled, are turned back on; the rest are only deselected.
			if (!cube.enabled) {
				cube.TurnBackOn (false);
			}
			else {
				cube.Deselect ();
			}
		}
		game.Player1NumCubesLeft = Game.NUM_SPAWNED_CUBES;
		ClearSelection (ref game.Player1NumSelectedCubes, ref game.Player1FirstSelectedCubeNum, ref game.Player1SecondSelectedCubeNum);
		ClearSelection (ref game.Player2NumSelectedCubes, ref game.Player2FirstSelectedCubeNum, ref game.Player2SecondSelectedCubeNum);
		game.ResetCurrentScoreAndMultiplierAndPlaytime ();
		game.Player1Score = 0;
		game.Player2Score = 0;
		UI.Instance.HUD.Versus.Player1ScoreVal.text = "0";
		UI.Instance.HUD.Versus.Player2ScoreVal.text = "0";
		FirstCamera.Instance.Reset ();
		// The second camera is reset only in multiplayer games.
		if (game.IsGameMultiplayer) {
			SecondCamera.Instance.Reset ();
		}
		UI.Instance.HUDActiveScreensInactive ();
	}
}
