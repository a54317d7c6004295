// Stand-in for Unity's scene objects (UnityEngine.Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour and the engine's components): written from the game's calls, only the members its scripts
// use, plus new GameObject(name), AddComponent<T>() and Transform.parent for a host that builds a scene.
// A transform keeps world values only: a parent groups objects, it does not move its children.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		public static implicit operator bool(Object o) { return o != null; }

		// Copies the object with all its components; a component gives back its twin on the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			// Unity copies the whole hierarchy and points references inside it at the copies; this
			// copies only the object's own components, shallowly, with no children, and reference
			// fields still name the original's objects.
			foreach (Component c in source.components)
				if (!(c is Transform))
					copy.Add((Component)c.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Unity runs Awake at once when the object is active; here Awake waits for the next
		/// Engine.Step.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		internal Component Add(Component c) {
			c.gameObject = this;
			if (c is MonoBehaviour b)
				b.awoken = b.started = false;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public static GameObject FindWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			// An undefined tag gives an empty array here, and null from FindWithTag; Unity throws
			// for a tag not defined in the project.
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		// This object's components first, then each child's, depth first in the order they were parented.
		public Component[] GetComponentsInChildren(Type type) {
			// Unity skips inactive children by default; this stub searches them too.
			List<Component> found = gameObject.components.FindAll(type.IsInstanceOfType);
			foreach (Transform child in transform.children)
				found.AddRange(child.GetComponentsInChildren(type));
			return found.ToArray();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 InverseTransformPoint(Vector3 point) { return rotation.inverse * (point - position); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }
		public void Invoke(string methodName, float time) { Engine.pending.Add(new Engine.Pending { owner = this, method = methodName, time = time }); }
		public void CancelInvoke(string methodName) { Engine.pending.RemoveAll(p => p.owner == this && p.method == methodName); }
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
		public void StartCoroutine_Auto(IEnumerator routine) { StartCoroutine(routine); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		/// <summary>
		/// Unity also places the texture by its transform; here only pixelInset counts.
		/// </summary>
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition.x, screenPosition.y); }
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public void PlayOneShot(AudioClip clip, float volumeScale) { Engine.Log("PlayOneShot " + clip?.name + " " + volumeScale); }
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class Light : Behaviour {
		public float range = 10;
	}

	// Orthographic: orthographicSize world units from the centre of the screen to its top edge.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public Ray ScreenPointToRay(Vector3 position) {
			float scale = orthographicSize / (Screen.height / 2f);
			Vector3 origin = transform.position + transform.right * ((position.x - Screen.width / 2f) * scale)
				+ transform.up * ((position.y - Screen.height / 2f) * scale);
			return new Ray(origin, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			float scale = (Screen.height / 2f) / orthographicSize;
			Vector3 offset = position - transform.position;
			return new Vector3(Vector3.Dot(offset, transform.right) * scale + Screen.width / 2f,
				Vector3.Dot(offset, transform.up) * scale + Screen.height / 2f, Vector3.Dot(offset, transform.forward));
		}
	}

	public class Rigidbody : Component {
		/// <summary>
		/// Nothing moves a body by its velocity here; in Unity the physics step does.
		/// </summary>
		public Vector3 centerOfMass, velocity;
		public bool isKinematic;
		internal Vector3? movedTo;
		public Vector3 position { get { return transform.position; } }
		// Takes effect at the next physics step, as in the engine.
		public void MovePosition(Vector3 position) { movedTo = position; }
	}

	// A sphere around its transform's position.
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
	}

	// Holds what the scripts or the host set; nothing simulates the vehicle.
	public class WheelCollider : Component {
		/// <summary>
		/// In Unity rpm is read-only and computed by the wheel; here the host sets it.
		/// </summary>
		public float steerAngle, motorTorque, brakeTorque, radius = 0.5f, rpm;
	}
}
