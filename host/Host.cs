// Stands in for the Unity player: it runs the scene's frames at 50 a second of game time and takes the player's
// input as typed commands. look shows as text what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	/// <summary>
	/// Game time per simulated frame: wait 1 runs Round(1 / 0.02) = 50 frames.
	/// </summary>
	public const float FRAME_TIME = 0.02f;
	/// <summary>
	/// Number of interpolated moves between a drag's start point and its end point.
	/// </summary>
	const int DRAG_FRAMES = 10;
	/// <summary>
	/// The cube's centre, then six points 0.4 units out along each axis; VisibleCubes tries them in
	/// this order.
	/// </summary>
	static readonly Vector3[] cubeFacePoints = {
		Vector3.zero, new Vector3 (0f, 0f, -0.4f), new Vector3 (0f, 0f, 0.4f), new Vector3 (-0.4f, 0f, 0f),
		new Vector3 (0.4f, 0f, 0f), new Vector3 (0f, -0.4f, 0f), new Vector3 (0f, 0.4f, 0f)
	};

	public const string COMMANDS = "wait S | press NAME | slide NAME V | tap X Y | drag X1 Y1 X2 Y2 | key | look | quit";

	// Runs one command line; false once the game has quit
	public bool Execute (string line)
	{
		// Null separators split on white space and empty entries are dropped, so a blank line
		// gives no words and falls to the empty case.
		string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length > 0 ? words [0] : "") {
			case "":
				break;
			case "wait":
				Wait (Number (words [1]));
				break;
			case "press":
				Press (words [1]);
				break;
			case "slide":
				Slide (words [1], Number (words [2]));
				break;
			case "tap":
				Tap (Number (words [1]), Number (words [2]));
				break;
			case "drag":
				Drag (Number (words [1]), Number (words [2]), Number (words [3]), Number (words [4]));
				break;
			case "key":
				Key ();
				break;
			case "look":
				Console.Write (Look ());
				break;
			case "quit":
				Application.Quit ();
				break;
			default:
				Console.WriteLine ("Commands: " + COMMANDS);
				break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			// A missing argument or a word that is not a number prints the command list; any other
			// exception is not caught here.
			Console.WriteLine ("Commands: " + COMMANDS);
		}
		// Program stops reading commands once this is false.
		return !Engine.QuitRequested;
	}

	static float Number (string word)
	{
		// Invariant culture makes 0.5 parse the same way in every locale.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	public void Wait (float seconds)
	{
		// The loop stops early if a frame quits the game; zero or negative seconds run no frames.
		for (int i = 0; i < MathF.Round (seconds / FRAME_TIME) && !Engine.QuitRequested; i++) {
			Frame ();
		}
	}

	void Frame ()
	{
		Engine.Frame (FRAME_TIME);
		// Down flags are cleared after each frame, so exactly one frame sees them; the held flag
		// stays set until the caller clears it.
		Input.MouseButtonDown = false;
		Input.KeyDown = false;
	}

	public bool Press (string name)
	{
		// Matches NAME or PARENT/NAME; for a root button the parent part is null, so the second
		// form becomes /NAME.
		var buttons = Active<Button> ().Where (button => button.name == name || button.transform.parent?.name + "/" + button.name == name).ToArray ();
		if (buttons.Length != 1) {
			Console.WriteLine (buttons.Length == 0 ? "No active button " + name : "Several active buttons " + name + ": name it as PARENT/NAME");
			return false;
		}
		// The click is invoked directly, and then one frame runs.
		buttons [0].onClick.Invoke ();
		Frame ();
		return true;
	}

	public bool Slide (string name, float value)
	{
		// Only the plain name is matched; with duplicate names, the first one found is used.
		var slider = Active<Slider> ().FirstOrDefault (element => element.name == name);
		if (slider == null) {
			Console.WriteLine ("No active slider " + name);
			return false;
		}
		slider.value = value;
		Frame ();
		return true;
	}

	public void Tap (float x, float y)
	{
		Input.mousePosition = new Vector3 (x, y, 0f);
		// The button is down and held for one frame; clearing held afterwards makes the next frame
		// see it up.
		Input.MouseButtonDown = Input.MouseButtonHeld = true;
		Frame ();
		Input.MouseButtonHeld = false;
	}

	public void Drag (float x1, float y1, float x2, float y2)
	{
		Input.mousePosition = new Vector3 (x1, y1, 0f);
		Input.MouseButtonDown = Input.MouseButtonHeld = true;
		Frame ();
		// Positions step linearly from start to end: drag 0 0 100 0 moves to x 10, 20, up to 100,
		// which makes 12 frames in all with the press and the release.
		for (int i = 1; i <= DRAG_FRAMES; i++) {
			Input.mousePosition = new Vector3 (x1 + (x2 - x1) * i / DRAG_FRAMES, y1 + (y2 - y1) * i / DRAG_FRAMES, 0f);
			Frame ();
		}
		Input.MouseButtonHeld = false;
		Frame ();
	}

	public void Key ()
	{
		Input.KeyDown = true;
		Frame ();
	}

	public static IEnumerable<T> Active<T> () where T : Component
	{
		// Walks every root's tree and keeps the objects active in the hierarchy; the query is lazy
		// and runs again each time it is enumerated.
		return Engine.RootObjects.SelectMany (root => root.Tree ())
			.Where (gameObject => gameObject.activeInHierarchy)
			.SelectMany (gameObject => gameObject.components.OfType<T> ());
	}

	static string PathOf (Component element)
	{
		// Only one parent level is shown, matching the PARENT/NAME form that Press accepts.
		return (element.transform.parent == null ? "" : element.transform.parent.name + "/") + element.name;
	}

	public string Look ()
	{
		var text = new StringBuilder ();
		// One line per active object that has a button, text, slider or image; objects with none
		// of these are skipped.
		foreach (var gameObject in Active<Transform> ().Select (transform => transform.gameObject)) {
			var shown = new List<string> ();
			foreach (var element in gameObject.components) {
				if (element is Button) {
					shown.Add ("button");
				}
				else if (element is Text label) {
					// Trailing newlines are dropped and inner ones are shown as |, so each object
					// stays on one line.
					shown.Add ("\"" + label.text.TrimEnd ('\n').Replace ("\n", " | ") + "\"");
				}
				else if (element is Slider slider) {
					shown.Add ("slider " + slider.value.ToString ("0.00", CultureInfo.InvariantCulture));
				}
				else if (element is Image image) {
					shown.Add ("image, alpha " + image.color.a.ToString ("0.00", CultureInfo.InvariantCulture) + (image.sprite == null ? "" : ", " + image.sprite.name));
				}
			}
			if (shown.Count > 0) {
				text.AppendLine (PathOf (gameObject.transform) + "  " + string.Join (", ", shown));
			}
		}
		if (SoundManager.Instance != null && SoundManager.Instance.BgMusicAudioSource.isPlaying) {
			text.AppendLine ("music: " + SoundManager.Instance.BgMusicAudioSource.clip.name);
		}
		foreach (var camera in Active<Camera> ()) {
			// Cubes are grouped by type number in ascending order; the camera is named after its
			// parent, the pivot object.
			var cubesByType = VisibleCubes (camera).GroupBy (cube => cube.Cube.CubeTypeNum).OrderBy (type => type.Key).ToArray ();
			text.AppendLine (camera.transform.parent.name + ": " + cubesByType.Sum (type => type.Count ()) + " cubes in view");
			foreach (var type in cubesByType) {
				text.AppendLine ("  type " + type.Key + ": " + string.Join ("; ", type.Select (cube => "cube " + cube.Cube.CubeNum + " at " + cube.X + " " + cube.Y)));
			}
		}
		return text.ToString ();
	}

	// Each cube the camera shows, with a screen point where a tap hits it
	public static IEnumerable<(Cube Cube, int X, int Y)> VisibleCubes (Camera camera)
	{
		// The normalized viewport rect in pixels: rect (0.5, 0, 0.5, 1) on an 800-pixel-wide
		// screen covers x 400 to 800.
		var pixels = new Rect (camera.rect.x * Screen.width, camera.rect.y * Screen.height, camera.rect.width * Screen.width, camera.rect.height * Screen.height);
		// Only enabled cubes are checked; ToArray takes the list before anything is yielded.
		foreach (var cube in Active<Cube> ().Where (cube => cube.enabled).ToArray ()) {
			foreach (var facePoint in cubeFacePoints) {
				Vector3 point = camera.WorldToScreenPoint (cube.transform.position + facePoint);
				int x = (int)MathF.Round (point.x), y = (int)MathF.Round (point.y);
				// A point counts only if it is in front of the camera, inside this camera's own
				// part of the screen, and the ray from that pixel hits this cube first; the first
				// such point is returned, so a tap there selects the cube.
				if (point.z > 0f && pixels.Contains (new Vector2 (x, y))
					&& Physics.Raycast (camera.ScreenPointToRay (new Vector3 (x, y, 0f)), out RaycastHit hit) && hit.collider.gameObject == cube.gameObject) {
					yield return (cube, x, y);
					break;
				}
			}
		}
	}
}
