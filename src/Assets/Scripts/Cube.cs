using UnityEngine;
using System.Collections;

/// <summary>
/// One board cube. It grows in from zero scale when enabled and pulses while selected. Selection
/// limits are enforced here before Game is told.
/// </summary>
public class Cube : MonoBehaviour
{
	public int CubeNum;
	public int CubeTypeNum;
	public Transform Geom;
	public float TurnOnDelay;
	public bool PlaySpawnSound;
	public const float CUBE_SPAWN_SCALE_UP_TIME = 0.5f;
	private const float MOUSE_OVER_CUBE_SCALE = 0.9f;
	private const float SELECTED_CUBE_SCALE_BASE = 0.85f;
	private const float SELECTED_CUBE_SCALE_PING_PONG_RANGE = 0.15f;
	//Used for cube scaling
	private float currentScale;
	private bool isSelected;
	private bool isMouseOver;
	private float timer;
	private float initialScaleUpFinishTime;

	private void Awake ()
	{
		Reset ();
	}

	/// <summary>
	/// Scale is left at zero, so the cube stays invisible until DoOnEnable grows it.
	/// </summary>
	private void Reset ()
	{
		isSelected = false;
		timer = 0f;
		currentScale = 0f;
		Geom.localScale = new Vector3 (0f, 0f, 0f);
	}

	private void OnEnable ()
	{
		StartCoroutine ("DoOnEnable");
	}
	
	private IEnumerator DoOnEnable ()
	{
		// Every cube waits 0.1 s, then its own TurnOnDelay, which lets cubes appear staggered.
		yield return new WaitForSeconds (0.1f);
		yield return new WaitForSeconds (TurnOnDelay);
		if (PlaySpawnSound) {
			SoundManager.Instance.PlayGameSetupCubeSound (GameSounds.Instance.CubeSounds [CubeTypeNum].Sound [0]);
		}
		// Scale is linear over CUBE_SPAWN_SCALE_UP_TIME: 0.25 s in, the scale is 0.5.
		while (currentScale < 1f) {
			if (timer < CUBE_SPAWN_SCALE_UP_TIME) {
				timer += Time.deltaTime;
				currentScale = timer / CUBE_SPAWN_SCALE_UP_TIME;
				// Clamped so the last step never overshoots full size.
				if (currentScale > 1f) {
					currentScale = 1f;
				}
				Geom.localScale = new Vector3 (currentScale, currentScale, currentScale);
			}
			yield return new WaitForFixedUpdate ();
		}
	}

	private void Update ()
	{
		// Skipped while paused (timeScale 0).
		if (Time.timeScale > 0) {
			if (isSelected) {
				// Pulses between 0.85 and 1.0. The shared CubeTimer keeps all selected cubes in
				// phase.
				currentScale = SELECTED_CUBE_SCALE_BASE
				+ Mathf.PingPong (Game.Instance.CubeTimer, SELECTED_CUBE_SCALE_PING_PONG_RANGE);
				Geom.localScale = new Vector3 (currentScale, currentScale, currentScale);
			}
		}
	}

	public void Select_SinglePlayer ()
	{
		if (Game.Instance.Player1NumSelectedCubes < 2) {//Only 2 cubes can be selected...
			isSelected = true;
			Game.Instance.SelectCube_SinglePlayer (CubeNum);
			SoundManager.Instance.PlayCubeSound (CubeTypeNum);
		}
	}

	public void Select_CoOp (int playerNum)
	{
		//Remember that in co-op, each player needs to select two cubes each.
		if (playerNum == 1) {//Player 1//
			// Both players' branches test Player1NumCubesLeft, the shared count. With exactly 2
			// left, selection skips the other-player and two-selected checks. Below 2, nothing is
			// selected.
			if (Game.Instance.Player1NumCubesLeft > 2) {//if 0,1,or 2...it won't matter anyway. Don't need to do checks anymore.
				// A cube the other player already holds cannot be taken; it plays the deactivated
				// sound instead.
				if (CubeNum != Game.Instance.Player2FirstSelectedCubeNum && CubeNum != Game.Instance.Player2SecondSelectedCubeNum) {
					if (Game.Instance.Player1NumSelectedCubes < 2) {//Only 2 cubes can be selected...
						isSelected = true;
						Game.Instance.SelectCube_CoOp (CubeNum, playerNum);
						SoundManager.Instance.PlayCubeSound (CubeTypeNum);
					}
				}
				else {
					SoundManager.Instance.PlaySound (GameSounds.Instance.CubeDeactivated); 
				}
			}
			else if (Game.Instance.Player1NumCubesLeft == 2) {
				isSelected = true;
				Game.Instance.SelectCube_CoOp (CubeNum, playerNum);
				SoundManager.Instance.PlayCubeSound (CubeTypeNum);
			}
		}
		else {//Player 2//
			if (Game.Instance.Player1NumCubesLeft > 2) {
				if (CubeNum != Game.Instance.Player1FirstSelectedCubeNum && CubeNum != Game.Instance.Player1SecondSelectedCubeNum) {
					if (Game.Instance.Player2NumSelectedCubes < 2) {//Only 2 cubes can be selected...
						isSelected = true;
						Game.Instance.SelectCube_CoOp (CubeNum, playerNum);
						SoundManager.Instance.PlayCubeSound (CubeTypeNum);
					}
				}
				else {
					SoundManager.Instance.PlaySound (GameSounds.Instance.CubeDeactivated); 
				}
			}
			else if (Game.Instance.Player1NumCubesLeft == 2) {
				isSelected = true;
				Game.Instance.SelectCube_CoOp (CubeNum, playerNum);
				SoundManager.Instance.PlayCubeSound (CubeTypeNum);
			}
		}
	}

	public void Select_Versus (int playerNum)
	{
		if (playerNum == 1) {//Player 1//
			if (Game.Instance.Player1NumCubesLeft > 2) {//if 0,1,or 2...it won't matter anyway. Don't need to do checks anymore.
				if (Game.Instance.Player1NumSelectedCubes < 2) {//Only 2 cubes can be selected...
					isSelected = true;
					Game.Instance.SelectCube_Versus (CubeNum, playerNum);
					SoundManager.Instance.PlayCubeSound (CubeTypeNum);
				}
			}
			else if (Game.Instance.Player1NumCubesLeft == 2) {
				isSelected = true;
				Game.Instance.SelectCube_Versus (CubeNum, playerNum);
				SoundManager.Instance.PlayCubeSound (CubeTypeNum);
			}
		}
		else {//Player 2//
			//Even though there are two cubes left...don't check for the exact one the other player selected.
			//That should help prevent a cube from being stuck as selected.
			if (Game.Instance.Player1NumCubesLeft > 2) {
				if (Game.Instance.Player2NumSelectedCubes < 2) {//Only 2 cubes can be selected...
					isSelected = true;
					Game.Instance.SelectCube_Versus (CubeNum, playerNum);
					SoundManager.Instance.PlayCubeSound (CubeTypeNum);
				}
			}
			else if (Game.Instance.Player1NumCubesLeft == 2) {
				isSelected = true;
				Game.Instance.SelectCube_Versus (CubeNum, playerNum);
				SoundManager.Instance.PlayCubeSound (CubeTypeNum);
			}
		}
	}

	public void Deselect ()
	{
		isSelected = false;
		// Deselect restores full size 1, unlike Reset, which goes to 0.
		Geom.localScale = new  Vector3 (1f, 1f, 1f);
	}

	public void Delete ()
	{
		Destroy (gameObject);
	}

	/// <summary>
	/// The object stays alive, with collider, renderer and Update off, so TurnBackOn can restore
	/// it.
	/// </summary>
	public void TurnOff (bool playCubeSound)
	{
		//Instantiate this cube's cube particle at its location...
		Instantiate (Game.Instance.Particles [CubeTypeNum],
			         transform.position, Quaternion.identity);
		//...then turn off the cube.
		if (playCubeSound) {
			SoundManager.Instance.PlayCubeSound (CubeTypeNum);
		}
		GetComponent<Collider> ().enabled = false;
		Geom.GetComponent<Renderer> ().enabled = false;
		enabled = false;
	}

	public void TurnBackOn (bool withSound)
	{
		// Re-enabling raises OnEnable, which replays the grow-in from the zero scale Reset leaves.
		Reset ();
		enabled = true;
		GetComponent<Collider> ().enabled = true;
		Geom.GetComponent<Renderer> ().enabled = true;
		if (withSound) {
			SoundManager.Instance.PlayCubeSound (CubeTypeNum);
		}
	}
	
}
