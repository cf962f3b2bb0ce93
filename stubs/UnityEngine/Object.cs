// Stand-in for the Unity engine (not Unity itself): the base of scene objects and assets, with
// Destroy, Instantiate and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>An unset or destroyed object is false.</summary>
		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

		/// <summary>The object and its children go at the end of the step.</summary>
		public static void Destroy(Object obj) => PlayerLoop.destroyQueue.Add((GameObject)obj);

		/// <summary>No scene is ever unloaded here, so there is nothing to keep.</summary>
		public static void DontDestroyOnLoad(Object obj) { }

		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject go in GameObject.all)
				if (go.activeInHierarchy && go.GetComponent<T>() is T found)
					return found;
			return null;
		}

		/// <summary>
		/// Copies the object with its children and components; fields that point inside the copied
		/// hierarchy point at the copies.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, copies);
			foreach (Object made in copies.Values)
				if (made is Component component && made is not Transform)
					for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							field.SetValue(component, Remap(field.GetValue(component), copies));
			if (copy.activeInHierarchy)
				copy.Awaken();
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.activeSelf = original.activeSelf;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components)
			{
				if (component is Transform)
					continue;
				var made = (Component)component.MemberwiseClone();
				made.gameObject = copy;
				if (made is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				copy.components.Add(made);
				copies[component] = made;
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, copies).transform.parent = copy.transform;
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object obj && copies.TryGetValue(obj, out Object copy))
				return copy;
			if (value is not Object[] array)
				return value;
			var remapped = (Object[])array.Clone();
			for (int i = 0; i < array.Length; i++)
				remapped[i] = (Object)Remap(array[i], copies);
			return remapped;
		}
	}

	/// <summary>Finds and calls the methods that messages name.</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> found = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The method of that name, public or private, on the class or a base class.</summary>
		internal static MethodInfo Find(Type type, string name)
		{
			if (found.TryGetValue((type, name), out MethodInfo method))
				return method;
			for (Type t = type; t != null && method == null; t = t.BaseType)
				method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name);
			return found[(type, name)] = method;
		}

		/// <summary>Calls the method, with the value where it takes one argument.</summary>
		internal static void Call(MonoBehaviour target, string name, object value)
		{
			MethodInfo method = Find(target.GetType(), name);
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 1 ? new[] { value } : null, null);
		}
	}
}
