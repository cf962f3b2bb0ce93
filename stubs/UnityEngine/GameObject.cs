// Stand-in for the Unity engine (not Unity itself): GameObject, its components, Transform and
// messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			// Only Awake runs when an object is activated here. Unity also calls OnEnable on
			// activation and OnDisable on deactivation, which this method does not.
			activeSelf = value;
			if (activeInHierarchy)
				Awaken();
		}

		/// <summary>Runs Awake, once, on this object's behaviours and on its active children's.</summary>
		internal void Awaken()
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				Awaken(behaviour);
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf)
					child.gameObject.Awaken();
		}

		static void Awaken(MonoBehaviour behaviour)
		{
			if (behaviour.awoken)
				return;
			behaviour.awoken = true;
			Messages.Call(behaviour, "Awake", null);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
				if (!components.Exists(required.type.IsInstanceOfType))
					AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy)
				Awaken(behaviour);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>
		/// Calls the named method on every behaviour of this object, enabled or not, while the object
		/// is active.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
				Messages.Call(behaviour, methodName, value);
		}

		/// <summary>
		/// An undefined tag just matches nothing here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T[] GetComponents<T>() => gameObject.GetComponents<T>();

		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		/// <summary>Sends the message to this object, then to each parent up.</summary>
		public void SendMessageUpwards(string methodName, object value = null)
		{
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { target = this, method = methodName, due = PlayerLoop.time + time, rate = repeatRate });

		public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(call => call.target == this && call.method == methodName);
	}

	/// <summary>
	/// Position, scale and angles of an object. The world position is the parent's plus the local
	/// one: no rotation or scale is applied.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get => mParent;
			// Keeps localPosition, so the world position shifts with the new parent. Unity's
			// parent setter keeps the world position and changes the local one instead.
			set
			{
				mParent?.children.Remove(this);
				mParent = value;
				mParent?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => mParent == null ? localPosition : mParent.position + localPosition;
			set => localPosition = mParent == null ? value : value - mParent.position;
		}

		public Vector3 eulerAngles
		{
			get => mParent == null ? localEulerAngles : mParent.eulerAngles + localEulerAngles;
			set => localEulerAngles = mParent == null ? value : value - mParent.eulerAngles;
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type) => this.type = type;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }
}
