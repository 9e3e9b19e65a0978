// Stand-in for the Unity engine, not the engine: a transform whose world position and rotation
// follow its parent's.
namespace UnityEngine
{
	public class Transform : Component
	{
		/// <summary>
		/// Setting parent here keeps localPosition, unlike Unity, which keeps the world position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Quaternion rotation { get { return parent == null ? localRotation : parent.rotation * localRotation; } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return rotation.Inverse() * direction;
		}
	}
}
