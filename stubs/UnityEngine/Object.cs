// A plain stand-in for the Unity engine's object model: game objects, their transforms and their
// components, with the OnEnable and OnDisable messages that the engine sends.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Destroying a GameObject disables the components of it and of the objects under it and
		/// takes it out of its parent; destroying a component disables it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				gameObject.Disable();
				gameObject.transform.parent = null;
			}
			else if (obj is Behaviour)
			{
				((Behaviour)obj).enabled = false;
			}
		}

		public static void DestroyImmediate(Object obj)
		{
			Destroy(obj);
		}
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
		}

		public Transform transform { get; private set; }

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// The class is found by its name among the loaded assemblies.
		/// </summary>
		public Component AddComponent(string className)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type type in assembly.GetTypes())
					if (type.Name == className && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
						return AddComponent(type);
			return null;
		}

		private Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is Behaviour)
				component.Call("OnEnable");
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T)
					return (T)(object)component;
			return default(T);
		}

		/// <summary>
		/// Calls the method, public or not, on each component that declares or inherits it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
				component.Call(methodName);
		}

		internal void Disable()
		{
			foreach (Component component in components)
				if (component is Behaviour)
					((Behaviour)component).enabled = false;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Disable();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal void Call(string methodName)
		{
			for (Type type = GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
