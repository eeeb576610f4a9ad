// Stand-in for the Unity engine: UnityEvent (UnityEngine.Events), as the UI stand-in and the host use it.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action> ();

		public void AddListener (Action listener)
		{
			listeners.Add (listener);
		}

		public void Invoke ()
		{
			foreach (var listener in listeners) {
				listener ();
			}
		}
	}

	public class UnityEvent<T0>
	{
		readonly List<Action<T0>> listeners = new List<Action<T0>> ();

		public void AddListener (Action<T0> listener)
		{
			listeners.Add (listener);
		}

		public void Invoke (T0 arg0)
		{
			foreach (var listener in listeners) {
				listener (arg0);
			}
		}
	}
}
