// Stand-in for the Unity engine, not the engine: time, input and screen values that the host sets,
// the camera, bodies, colliders, sprites and sounds, with only the members that the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName)
		{
			axes.TryGetValue(axisName, out float value);
			return value;
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	// An orthographic camera that looks along z over the screen's aspect.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { return GameObject.all.Find(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>(); } }

		private float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = position - transform.position;
			return new Vector3(p.x / (2 * halfWidth) + 0.5f, p.y / (2 * orthographicSize) + 0.5f, p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - 0.5f) * 2 * halfWidth, (position.y - 0.5f) * 2 * orthographicSize, position.z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float drag;
		public float mass = 1;

		public void AddForce(Vector2 force)
		{
			velocity.x += force.x / mass * Time.deltaTime;
			velocity.y += force.y / mass * Time.deltaTime;
		}
	}

	public class Collider2D : Behaviour { }

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1, volume = 1;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("sound " + clip.name + " at (" + position.x + ", " + position.y + ")");
		}
	}
}
