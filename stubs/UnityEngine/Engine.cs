// Stand-in for the Unity engine's player loop. Not Unity API: the hooks by which host/ loads a scene and runs its frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();

		internal static bool Loading { get; private set; }

		// Set by Application.Quit
		public static bool QuitRequested { get; internal set; }

		public static IEnumerable<GameObject> RootObjects {
			get { return objects.Where (gameObject => gameObject.transform.parent == null).ToArray (); }
		}

		// Loads a scene as Unity does: the old one goes, every field of the new one is wired before any Awake
		public static void Load (Action build)
		{
			foreach (var gameObject in RootObjects) {
				gameObject.DestroyTree ();
			}
			coroutines.Clear ();
			destroyQueue.Clear ();
			Time.Reset ();
			Input.Reset ();
			Resources.assets.Clear ();
			QuitRequested = false;
			Loading = true;
			try {
				build ();
			}
			finally {
				Loading = false;
			}
			foreach (var gameObject in RootObjects) {
				gameObject.EnterScene ();
			}
		}

		// One frame in Unity's order: Start, fixed-update coroutines, Update, the other coroutines, LateUpdate
		public static void Frame (float seconds)
		{
			Time.Advance (seconds);
			foreach (var script in Scripts ()) {
				if (!script.started && script.isActiveAndEnabled) {
					script.started = true;
					script.SendMessage ("Start");
				}
			}
			ResumeCoroutines (true);
			SendToStarted ("Update");
			ResumeCoroutines (false);
			SendToStarted ("LateUpdate");
			foreach (var obj in destroyQueue.ToArray ()) {
				(obj as GameObject ?? ((Component)obj).gameObject).DestroyTree ();
			}
			destroyQueue.Clear ();
		}

		static MonoBehaviour[] Scripts ()
		{
			return objects.SelectMany (gameObject => gameObject.components).OfType<MonoBehaviour> ().ToArray ();
		}

		static void SendToStarted (string message)
		{
			foreach (var script in Scripts ()) {
				if (script.started && script.isActiveAndEnabled) {
					script.SendMessage (message);
				}
			}
		}

		static void ResumeCoroutines (bool fixedUpdate)
		{
			foreach (var coroutine in coroutines.ToArray ()) {
				if (coroutine.WaitsForFixedUpdate == fixedUpdate && coroutine.Ready) {
					coroutine.Resume ();
				}
			}
			coroutines.RemoveAll (coroutine => coroutine.stopped);
		}
	}
}
