// Stand-in for the Unity engine: Transform, with only the members that Roseistry calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Quaternion rotationToParent = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Quaternion localRotation {
			get { return rotationToParent; }
			set { rotationToParent = value.Normalized (); }
		}

		// Set as Unity sets it: the object keeps its place in the world
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		/// <summary>
		/// World position here ignores the localScale of every parent, unlike Unity, where a
		/// parent's scale also stretches the child's offset, so scaled parents give different
		/// positions.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? rotationToParent : parentTransform.rotation * rotationToParent; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value.Normalized (); }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler (xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) {
				localRotation = localRotation * turn;
			}
			else {
				rotation = turn * rotation;
			}
		}

		internal override void CopySerializedFields (Component copy, Dictionary<Object, Object> copies)
		{
			base.CopySerializedFields (copy, copies);
			((Transform)copy).rotationToParent = rotationToParent;
		}
	}
}
