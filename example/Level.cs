// The start: plays the engine's part for one level. It builds the level's objects as its scene would,
// with the game's own scripts, calls their messages each frame and reads commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using achievement_system;

public class Level
{
	public GameBehaviour game;
	public GameObject car, trailer, shadow, parking, enemy, mainCamera, blinker, audio;
	public GameObject[] wheels = new GameObject[4]; // left front, right front, left rear, right rear
	private readonly Dictionary<GameObject, Vector2> _areas = new Dictionary<GameObject, Vector2>(); // half sizes
	/// <summary>
	/// Holds (collider's object, area) pairs that were inside at the last check, so Frame sends a
	/// trigger message only when a pair changes.
	/// </summary>
	private readonly HashSet<(GameObject, GameObject)> _inside = new HashSet<(GameObject, GameObject)>();
	/// <summary>
	/// Set by the first Frame, which sends OnEnable and Start once, before any other message.
	/// </summary>
	private bool _started;

	public Level(bool keyboard)
	{
		// GameObject.all and Input.axes are static, so without clearing them a second Level in the
		// same process would inherit the first one's objects and held keys.
		GameObject.all.Clear();
		Input.axes.Clear();
		// Every Frame counts as 0.02 s, and the tests' expected numbers, such as 10 frames × 20 ×
		// 0.02, rest on it.
		Time.deltaTime = 0.02f;

		car = Make("car", "Player", null, new Vector3(8, 0, 0));
		// Frame's physics step divides this body's velocity by 1 + 1 × 0.02 = 1.02 each frame.
		car.AddComponent<Rigidbody2D>().drag = 1;
		car.AddComponent<SpriteRenderer>();
		car.AddComponent<Collider2D>();
		var body = car.AddComponent<carBehaviour>();
		body.chasisStyle = new[] { new Sprite { name = "chassis 1" }, new Sprite { name = "chassis 2" } };
		body.crashSound = new[] { new AudioClip { name = "crash" } };
		car.AddComponent<ackMotorBehaviour>();
		for (int i = 0; i < 4; i++)
		{
			// Front wheels (i < 2) sit at x 0.8 and rear wheels at -0.8; even indices are the left
			// side at y 0.5, so i = 3 lands at (-0.8, -0.5). As children, the wheels are not moved
			// by Frame's physics step and follow the car through their transforms.
			wheels[i] = Make("wheel", "wheel", car, new Vector3(i < 2 ? 0.8f : -0.8f, i % 2 == 0 ? 0.5f : -0.5f, 0));
			wheels[i].AddComponent<Rigidbody2D>();
			wheels[i].AddComponent<Collider2D>();
			if (i < 2)
			{
				var steer = wheels[i].AddComponent<ackSteerBehaviour>();
				steer.isleftWheel = i == 0;
				steer.distanceBetweenWheels = 1;
				steer.distanceBetweenAxes = 1.6f;
			}
			var grip = wheels[i].AddComponent<ackermannKillOrthogonalVelocity>();
			grip.floatinessX = 1;
			grip.floatinessY = 0.1f;
		}
		shadow = Make("shadow", "Untagged", car, new Vector3(0, 0, 0.1f));
		shadow.AddComponent<carShadowBehaviour>();
		// The trailer sits 1.5 behind the car and has its own collider, so it enters areas by
		// itself, ahead of the car when reversing.
		trailer = Make("trailer", "Player", car, new Vector3(-1.5f, 0, 0));
		trailer.AddComponent<Collider2D>();
		trailer.AddComponent<carTrailerBehaviour>();

		// The parking area is centred at x 16, so it spans x 14.5 to 17.5 and y -1 to 1.
		parking = Area("parking", "Untagged", 16, new Vector2(1.5f, 1));
		parking.AddComponent<parkingBehaviour>();
		// The enemy area spans x 1 to 3 and has only a collider for the trigger checks.
		enemy = Area("enemy", "enemy", 2, new Vector2(1, 1));

		mainCamera = Make("camera", "MainCamera", null, new Vector3(8, 0, 0));
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<SmoothCamera2D>().target = car.transform;
		blinker = Make("carblinker", "Untagged", car, new Vector3(0, 0, 0));
		audio = Make("audio_throttle", "Untagged", null, new Vector3(0, 0, 0));
		audio.AddComponent<AudioSource>();
		// Without the keyboard flag, the on-screen pedals, gearbox and steering wheel are built,
		// and the press, release and drag commands find them by name.
		if (!keyboard)
		{
			Make("throttle", "Untagged", null, new Vector3(0, 0, 0)).AddComponent<throttleBehaviour>();
			Make("brake", "Untagged", null, new Vector3(0, 0, 0)).AddComponent<throttleBehaviour>().pedalValue = -1;
			Make("gearbox", "Untagged", null, new Vector3(0, 0, 0)).AddComponent<gearBehaviour>();
			Make("steerwheel", "Untagged", null, new Vector3(0, 0, 0)).AddComponent<steeringWheel>();
		}

		// The game object is added last, so each message from Send reaches it after every other
		// object.
		game = Make("game", "Untagged", null, new Vector3(0, 0, 0)).AddComponent<GameBehaviour>();
		game.playerCar = body;
		// The achievement is looked up on the parking object after parkingBehaviour has been
		// added, and it is null if that object has none.
		game.parkingAchievement = parking.GetComponent<achievement>();
	}

	static GameObject Make(string name, string tag, GameObject parent, Vector3 localPosition)
	{
		// The parent is set before the local position, so localPosition is relative to the parent
		// when there is one.
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = localPosition;
		return o;
	}

	GameObject Area(string name, string tag, float x, Vector2 halfSize)
	{
		// Registering the half size makes Frame test every collider against this area and keeps
		// areas from being tested against each other.
		var o = Make(name, tag, null, new Vector3(x, 0, 0));
		o.AddComponent<Collider2D>();
		_areas[o] = halfSize;
		return o;
	}

	static void Send(string message)
	{
		// ToArray takes a snapshot, so a script that makes an object during a message doesn't
		// change the list being enumerated, which would throw. Inactive objects get no message.
		foreach (var o in GameObject.all.ToArray())
		{
			if (o.activeSelf)
				o.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Frame()
	{
		if (!_started)
		{
			Send("OnEnable");
			Send("Start");
			_started = true;
		}
		// Each frame runs FixedUpdate, the physics step, trigger messages, then Update, so Update
		// sees this frame's movement and triggers.
		Send("FixedUpdate");
		// a plain physics step: drag slows each root body and its velocity moves it
		foreach (var o in GameObject.all.Where(o => o.transform.parent == null))
		{
			var body = o.GetComponent<Rigidbody2D>();
			if (body == null)
				continue;
			// With drag 1 and 0.02 s, a velocity of 3 becomes 3 / 1.02 ≈ 2.94.
			body.velocity = body.velocity * (1 / (1 + body.drag * Time.deltaTime));
			o.transform.position += (Vector3)(body.velocity * Time.deltaTime);
		}
		// trigger messages, both ways, when a collider comes into or leaves an area
		foreach (var area in _areas)
		{
			foreach (var o in GameObject.all.Where(o => o.GetComponent<Collider2D>() && !_areas.ContainsKey(o)))
			{
				Vector3 d = o.transform.position - area.Key.transform.position;
				// The test is an axis-aligned box on the object's origin alone, ignoring its size
				// and any rotation: a wheel at x 15 is inside parking, since |15 − 16| = 1 ≤ 1.5.
				bool inside = Mathf.Abs(d.x) <= area.Value.x && Mathf.Abs(d.y) <= area.Value.y;
				if (inside == _inside.Contains((o, area.Key)))
					continue;
				if (inside)
					_inside.Add((o, area.Key));
				else
					_inside.Remove((o, area.Key));
				string message = inside ? "OnTriggerEnter2D" : "OnTriggerExit2D";
				// Both sides get the message, each given the other's collider.
				o.SendMessage(message, area.Key.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
				area.Key.SendMessage(message, o.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
			}
		}
		Send("Update");
	}

	public static float Angle(Transform t)
	{
		Vector3 r = t.localRotation * Vector3.right;
		// Only the local rotation is read, so the angle is relative to the parent and lies in -180
		// to 180; a 90° turn about z gives 90.
		return (float)Math.Atan2(r.y, r.x) * Mathf.Rad2Deg;
	}

	static string Point(Vector3 p)
	{
		// Invariant culture keeps the decimal point a dot on any locale, and z is left out.
		return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", p.x, p.y);
	}

	public string Status()
	{
		return string.Format(CultureInfo.InvariantCulture,
			"car {0} speed {1:F2} | wheel {2:F1} | parked {3} | crashed {4} | pitch {5:F2} | blinker {6} | camera {7} | shadow {8}",
			Point(car.transform.position), car.GetComponent<Rigidbody2D>().velocity.magnitude, Angle(wheels[0].transform),
			parking.GetComponent<parkingBehaviour>().wheels, car.GetComponent<carBehaviour>().isCrashed,
			audio.GetComponent<AudioSource>().pitch, blinker.activeSelf ? "on" : "off",
			Point(mainCamera.transform.position), Point(shadow.transform.localPosition));
	}

	// One command a line; returns what it has to say, or null.
	public string Command(string line)
	{
		// Repeated spaces are dropped, and an empty line gives the verb "", which ends as an
		// unknown command.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = w.Length > 0 ? w[0] : "";
		float value = 0;
		if (verb == "key" && w.Length == 3 && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			// The axis keeps this value across frames until another key command sets it.
			Input.axes[w[1]] = value;
			return null;
		}
		if (verb == "run" && w.Length == 2 && int.TryParse(w[1], out int frames))
		{
			// A zero or negative count runs no frames but still returns the status.
			for (int i = 0; i < frames; i++)
				Frame();
			return Status();
		}
		bool drag = verb == "drag" && w.Length == 3 && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		if (drag || (verb == "press" || verb == "release") && w.Length == 2)
		{
			var control = GameObject.Find(w[1]);
			if (control == null)
				return "no control " + w[1];
			// Mouse X carries the drag distance only for this one message and then goes back to 0,
			// so no later frame sees it; press and release see 0.
			Input.axes["Mouse X"] = drag ? value : 0;
			control.SendMessage(drag ? "OnMouseDrag" : verb == "press" ? "OnMouseDown" : "OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
			Input.axes["Mouse X"] = 0;
			return null;
		}
		return "unknown command: " + line;
	}

	public static void Main(string[] args)
	{
		// With --keyboard the level is built without on-screen controls. Input is read until
		// standard input ends, and each reply that isn't null is printed.
		var level = new Level(args.Contains("--keyboard"));
		for (string line; (line = Console.ReadLine()) != null;)
		{
			string said = level.Command(line);
			if (said != null)
				Console.WriteLine(said);
		}
	}
}
