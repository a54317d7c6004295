// Stand-in for the Unity player's main loop: the host builds a scene with new GameObject and AddComponent,
// then calls Step once a frame; Step sends each script's messages in Unity's order. Reset empties it all.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine {
	public static class Engine {
		internal class Pending {
			internal MonoBehaviour owner;
			internal string method;
			internal IEnumerator routine;
			internal float time;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> pending = new List<Pending>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		public static readonly List<string> log = new List<string>();

		public static void Log(string line) {
			log.Add(line);
			Console.WriteLine(line);
		}

		public static void Reset() {
			objects.Clear();
			pending.Clear();
			overlaps.Clear();
			log.Clear();
			PlayerPrefs.values.Clear();
			Input.keys.Clear();
			Input.keysBefore.Clear();
			Input.mouseButton = Input.mouseButtonBefore = false;
			Input.mousePosition = new Vector3();
			Input.touches = new Touch[0];
			Time.timeScale = 1;
			Time.deltaTime = 0;
			AudioListener.volume = 1;
			Application.loadedLevel = 0;
			Advertisement.gameId = null;
			GUI.inOnGUI = false;
		}

		public static void Step(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
				if (!b.awoken && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Send(b, "Awake");
				}
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
				if (!b.started && Enabled(b)) {
					b.started = true;
					Send(b, "Start");
				}

			foreach (Rigidbody body in Components<Rigidbody>())
				if (body.movedTo.HasValue) {
					body.transform.position = body.movedTo.Value;
					body.movedTo = null;
				}
			// Unity calls FixedUpdate on a fixed timestep, so a frame may get none or several
			// calls; this stub calls it once per Step whenever scaled time passes.
			if (Time.deltaTime > 0)
				Broadcast("FixedUpdate");
			Contacts();

			Broadcast("Update");
			foreach (Pending p in pending.ToArray()) {
				if ((p.time -= Time.deltaTime) > 0 || !pending.Remove(p))
					continue;
				if (p.routine == null)
					Send(p.owner, p.method);
				else
					Resume(p.owner, p.routine);
			}
			GUI.inOnGUI = true;
			// Unity may call OnGUI several times a frame, once per GUI event; this stub calls it
			// once per Step.
			Broadcast("OnGUI");
			GUI.inOnGUI = false;

			Input.keysBefore.Clear();
			Input.keysBefore.UnionWith(Input.keys);
			Input.mouseButtonBefore = Input.mouseButton;
		}

		// Runs the routine to its next yield and, unless it has ended, waits there: WaitForSeconds counts
		// scaled time, anything else waits one frame.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				pending.Add(new Pending { owner = owner, routine = routine, time = (routine.Current as WaitForSeconds)?.seconds ?? 0 });
		}

		static T[] Components<T>() {
			return objects.SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		internal static Collider[] Colliders() {
			return Components<Collider>().Where(c => c.gameObject.activeInHierarchy).ToArray();
		}

		static bool Enabled(MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Broadcast(string message) {
			foreach (MonoBehaviour b in Components<MonoBehaviour>())
				if (b.started && Enabled(b))
					Send(b, message);
		}

		// Two spheres that begin to overlap get OnTriggerEnter when either is a trigger, else OnCollisionEnter;
		// triggers that part get OnTriggerExit.
		static void Contacts() {
			Collider[] colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add((a, b));
				}
			// Unity sends these messages only when one of the pair has a Rigidbody, and also sends
			// OnCollisionExit; here any two overlapping spheres on different objects qualify, and
			// only trigger pairs get an exit.
			foreach ((Collider a, Collider b) in now.Except(overlaps))
				if (a.isTrigger || b.isTrigger) {
					SendTo(a.gameObject, "OnTriggerEnter", b);
					SendTo(b.gameObject, "OnTriggerEnter", a);
				} else {
					SendTo(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					SendTo(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			foreach ((Collider a, Collider b) in overlaps.Except(now))
				if (a.isTrigger || b.isTrigger) {
					SendTo(a.gameObject, "OnTriggerExit", b);
					SendTo(b.gameObject, "OnTriggerExit", a);
				}
			overlaps = now;
		}

		static void SendTo(GameObject target, string message, object argument) {
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
				if (Enabled(b))
					Send(b, message, argument);
		}

		// Finds the message by name, public or not; a message that returns IEnumerator runs as a coroutine.
		static void Send(MonoBehaviour b, string message, object argument = null) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
			if (method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator routine)
				b.StartCoroutine(routine);
		}
	}
}
