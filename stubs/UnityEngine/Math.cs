// Stand-in for the Unity engine, not the engine: vectors, rotations and the maths that the game's
// scripts call.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public static Vector2 ClampMagnitude(Vector2 vector, float maxLength)
		{
			float length = vector.magnitude;
			return length > maxLength ? vector * (maxLength / length) : vector;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }

		// A critically damped spring toward target that settles in about smoothTime seconds.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			// Unlike Unity's SmoothDamp, this one has no maxSpeed limit, no check against
			// overshooting the target and no lower bound on smoothTime, so the result can pass the
			// target.
			float omega = 2 / smoothTime;
			float t = omega * Time.deltaTime;
			float decay = 1 / (1 + t + 0.48f * t * t + 0.235f * t * t * t);
			Vector3 offset = current - target;
			Vector3 pull = (currentVelocity + offset * omega) * Time.deltaTime;
			currentVelocity = (currentVelocity - pull * omega) * decay;
			return target + (offset + pull) * decay;
		}
	}

	public struct Quaternion
	{
		private Numerics.Quaternion _q;

		internal static readonly Quaternion identity = new Quaternion { _q = Numerics.Quaternion.Identity };

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			var unit = Numerics.Vector3.Normalize(new Numerics.Vector3(axis.x, axis.y, axis.z));
			return new Quaternion { _q = Numerics.Quaternion.CreateFromAxisAngle(unit, angle / Mathf.Rad2Deg) };
		}

		internal Quaternion Inverse() { return new Quaternion { _q = Numerics.Quaternion.Inverse(_q) }; }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion { _q = a._q * b._q }; }

		public static Vector3 operator *(Quaternion rotation, Vector3 v)
		{
			var r = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), rotation._q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		/// <summary>
		/// This uses a fixed 1e-5 tolerance, unlike Unity, whose tolerance grows with the size of
		/// the values.
		/// </summary>
		public static bool Approximately(float a, float b) { return Math.Abs(a - b) < 1e-5f; }
	}

	public static class Random
	{
		private static readonly System.Random _source = new System.Random();

		public static int Range(int min, int max) { return _source.Next(min, max); }
		/// <summary>
		/// NextDouble is below 1, so this never returns max, unlike Unity's float Range, which
		/// includes both ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)_source.NextDouble() * (max - min); }
	}
}
