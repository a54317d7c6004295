using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds objects as a scene would hold them; each test starts from an empty scene.
public abstract class Scene {
	protected const float Frame = 0.02f;
	protected static float SW { get { return Screen.width; } }
	protected static float SH { get { return Screen.height; } }

	protected Scene() {
		Engine.Reset();
	}

	protected static GameObject Make(string name, Vector3 position = default, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = position;
		return o;
	}

	protected static T Add<T>(string name, Vector3 position = default, string tag = "Untagged") where T : Component, new() {
		return Make(name, position, tag).AddComponent<T>();
	}

	protected static void Run(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Frame); i++)
			Engine.Step(Frame);
	}

	protected static void Press(KeyCode key) {
		Input.keys.Add(key);
		Engine.Step(Frame);
		Input.keys.Remove(key);
	}

	// A frame with the mouse button up, then one with it going down at the centre of a GUI rect (y down).
	protected static void Click(Rect r) {
		Input.mouseButton = false;
		Engine.Step(Frame);
		Input.mousePosition = new Vector3(r.x + r.width / 2, Screen.height - (r.y + r.height / 2), 0);
		Input.mouseButton = true;
		Engine.Step(Frame);
	}

	protected static bool Logged(string text) {
		return Engine.log.Any(line => line.Contains(text));
	}

	protected static GUISkin Skin() {
		return new GUISkin { customStyles = Enumerable.Range(0, 5).Select(i => new GUIStyle()).ToArray() };
	}

	// An AI car tagged "Enemy" at the origin facing +z; the path group stands at points[0], its waypoints at the rest.
	protected static AICarScript Car(params Vector3[] points) {
		Transform group = Make("Path", points[0]).transform;
		foreach (Vector3 p in points.Skip(1))
			Make("Waypoint", p).transform.parent = group;
		GameObject car = Make("AICar", tag: "Enemy");
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		AICarScript ai = car.AddComponent<AICarScript>();
		ai.pathGroup = group;
		ai.wheelFL = car.AddComponent<WheelCollider>();
		ai.wheelFR = car.AddComponent<WheelCollider>();
		ai.wheelRL = car.AddComponent<WheelCollider>();
		ai.wheelRR = car.AddComponent<WheelCollider>();
		return ai;
	}
}
