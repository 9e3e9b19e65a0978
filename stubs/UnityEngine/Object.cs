// Stand-in for the Unity engine, not the engine: objects, components and their messages, with only
// the members that the game's scripts and their host call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return o != null;
		}
	}

	public enum SendMessageOptions { DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class GameObject : Object
	{
		/// <summary>Every object of the scene, which the host builds, clears and sends its messages to.</summary>
		public static readonly List<GameObject> all = new List<GameObject>();

		public string tag = "Untagged";
		public Transform transform;
		private readonly List<Component> _components = new List<Component>();
		private bool _active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get { return _active; } }

		public void SetActive(bool value)
		{
			_active = value;
		}

		public static GameObject Find(string name)
		{
			return all.Find(o => o._active && o.name == name);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// The components that the type requires are added first, when the object lacks them.
		private Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			}
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			_components.Add(component);
			return component;
		}

		private Component GetComponent(Type type)
		{
			return _components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		// Calls the method, public or not, on each component that has it, with the value when it takes one.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach (var component in _components.ToArray())
			{
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}
}
