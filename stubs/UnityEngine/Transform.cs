// Stands in for Unity (UnityEngine.Transform): a plain stand-in for the engine, not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds a local pose and a list of children, and derives world position and rotation through
	/// the parent chain.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform()
		{
		}

		// a child's position follows its parent (its scale is left out)
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// as in Unity 4, the object keeps its place in the world when its parent changes
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;

				if (parentTransform != null)
					parentTransform.children.Remove(this);

				parentTransform = value;

				if (value != null)
					value.children.Add(this);

				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}

		/// <summary>
		/// Only direct children are matched, by exact name, whereas Unity's FindChild also follows
		/// a path with slashes.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
			{
				if (child.name == name)
					return child;
			}
			return null;
		}
	}
}
