// Stand-in for the game engine's Transform, not the engine itself: a position, rotation and scale
// local to a parent, and the children that the InChildren look-ups walk.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Fields here, but properties in the engine, so assigning localPosition.x directly
		/// compiles only against this stub.
		/// </summary>
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentValue; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentValue)
					parentValue.children.Remove(this);
				parentValue = value;
				if (value)
					value.children.Add(this);
				// Only position and rotation are kept; the engine's parent setter also adjusts
				// localScale to keep world scale, which this stub leaves unchanged.
				position = worldPosition;
				rotation = worldRotation;
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position {
			get { return parentValue ? parentValue.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentValue ? parentValue.InverseTransformPoint(value) : value; }
		}
		public Quaternion rotation {
			get { return parentValue ? parentValue.rotation * localRotation : localRotation; }
			set { localRotation = parentValue ? Quaternion.Inverse(parentValue.rotation) * value : value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentValue ? Vector3.Scale(parentValue.lossyScale, localScale) : localScale; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }
		public Vector3 InverseTransformPoint(Vector3 point) {
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			Vector3 scale = lossyScale;
			return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) {
			Vector3 move = new Vector3(x, y, z);
			position += relativeTo == Space.World ? move : TransformDirection(move);
		}

		public void LookAt(Transform target) {
			Vector3 direction = target.position - position;
			if (direction != Vector3.zero)
				rotation = Quaternion.LookRotation(direction);
		}
	}
}
