// Stand-in for the Unity engine (not Unity itself): the player loop, with Start, trigger physics,
// Update, Invoke, LateUpdate and Destroy, for the host and the tests to run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Steps a fixed 0.02 s at a time through Start, trigger checks, Update, due Invoke calls,
	/// LateUpdate and queued destroys. Unity runs frames of varying length itself and has no call
	/// like Run.
	/// </summary>
	public static class PlayerLoop
	{
		const float step = 0.02f;
		internal static float time;
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		internal sealed class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, rate;
		}

		/// <summary>Runs the loop for that many seconds, in steps of 0.02 s scaled by Time.timeScale.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--)
			{
				Time.deltaTime = step * Time.timeScale;
				time += Time.deltaTime;
				StartNew();
				if (Time.deltaTime > 0)
					Physics();
				Each("Update");
				RunInvokes();
				Each("LateUpdate");
				foreach (GameObject go in destroyQueue.ToArray())
					Remove(go);
				destroyQueue.Clear();
			}
		}

		static List<MonoBehaviour> Running()
		{
			var running = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all)
				if (go.activeInHierarchy)
					running.AddRange(go.components.OfType<MonoBehaviour>().Where(b => b.enabled));
			return running;
		}

		static bool Live(MonoBehaviour behaviour) => behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

		static void StartNew()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Running().FindAll(b => !b.started)).Count > 0)
				foreach (MonoBehaviour behaviour in fresh)
					if (Live(behaviour))
					{
						behaviour.started = true;
						Messages.Call(behaviour, "Start", null);
					}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour behaviour in Running())
				if (behaviour.started && Live(behaviour))
					Messages.Call(behaviour, message, null);
		}

		/// <summary>
		/// Enabled boxes on active objects that overlap get OnTriggerEnter on the first step of
		/// contact, then OnTriggerStay, both objects alike.
		/// </summary>
		static void Physics()
		{
			var boxes = new List<BoxCollider>();
			foreach (GameObject go in GameObject.all)
				if (go.activeInHierarchy)
					boxes.AddRange(go.GetComponents<BoxCollider>().Where(box => box.enabled));
			var touching = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (Overlap(boxes[i], boxes[j]))
						touching.Add((boxes[i], boxes[j]));
			foreach ((BoxCollider a, BoxCollider b) in touching)
			{
				if (!a.enabled || !b.enabled)
					continue;
				string message = contacts.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				a.gameObject.SendMessage(message, b);
				b.gameObject.SendMessage(message, a);
			}
			contacts = touching;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			// Boxes overlap on x and y alone, ignoring z, scale and rotation, and need no trigger
			// flag or Rigidbody, unlike Unity's 3D trigger physics.
			Vector3 distance = a.transform.position - b.transform.position;
			return Math.Abs(distance.x) * 2 < a.size.x + b.size.x && Math.Abs(distance.y) * 2 < a.size.y + b.size.y;
		}

		static void RunInvokes()
		{
			foreach (Invocation call in invokes.ToArray())
			{
				if (call.target.destroyed)
					invokes.Remove(call);
				else if (call.due <= time + 0.001f)
				{
					if (call.rate > 0)
						call.due += call.rate;
					else
						invokes.Remove(call);
					Messages.Call(call.target, call.method, null);
				}
			}
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed)
				return;
			go.transform.parent = null;
			foreach (Transform child in go.transform)
				Remove(child.gameObject);
			go.destroyed = true;
			GameObject.all.Remove(go);
			foreach (Component component in go.components)
			{
				component.destroyed = true;
				if (component is MonoBehaviour { awoken: true } behaviour)
					Messages.Call(behaviour, "OnDestroy", null);
			}
		}
	}
}
