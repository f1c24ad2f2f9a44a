// Stand-in for the Unity engine's core (UnityEngine.dll): scene objects, components, behaviours,
// coroutines and the frame loop. Unity can't run here; Host is the one entry through which the host
// (the player, the tests) drives frames, presses keys and clears the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>
		/// Clones the object with its children and components; a cloned component's fields that
		/// pointed into the original now point into the clone.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(original as GameObject ?? ((Component)(Object)original).gameObject, map);
			copy.transform.SetParent(parent);
			foreach (Component component in map.Values.OfType<Component>().Where(c => !(c is Transform))) {
				for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo field in t.GetFields(Fields)) {
						if (field.GetValue(component) is Object target && map.TryGetValue(target, out Object mapped)) {
							field.SetValue(component, mapped);
						}
					}
				}
			}
			return (T)map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name);
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components.Skip(1)) {
				var clone = (Component)component.MemberwiseClone();
				if (clone is MonoBehaviour behaviour) {
					behaviour.started = false;
				}
				copy.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children) {
				Clone(child.gameObject, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		/// <summary>A game object goes at the end of the frame; any other asset is left to the collector.</summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) {
				Host.doomed.Add(gameObject);
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			Add(new RectTransform());
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
		}

		internal void Add(Component component) {
			component.gameObject = this;
			components.Add(component);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find(string name) {
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method on every behaviour of an active object, as a button's click does; the
		/// argument is converted to the method's parameter type.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			if (!activeInHierarchy) {
				return;
			}
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					received = true;
					ParameterInfo[] parameters = method.GetParameters();
					Host.Call(behaviour, method, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
				}
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }
		public Vector3 eulerAngles { get; set; }

		public void SetParent(Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public int GetSiblingIndex() {
			return parent == null ? 0 : parent.children.IndexOf(this);
		}
	}

	public class RectTransform : Transform {
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}

		/// <summary>Runs the routine up to its first yield now, and the rest on later frames.</summary>
		public void StartCoroutine(IEnumerator routine) {
			var run = new Host.Routine { owner = this, body = routine, frame = Host.frame };
			Host.routines.Add(run);
			Host.Advance(run);
		}

		public void StartCoroutine(string methodName) {
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	/// <summary>
	/// The frame loop that Unity runs: Start once before a behaviour's first Update, Update every
	/// frame, then the coroutines, then the end of the frame (WaitForEndOfFrame, Destroy).
	/// </summary>
	public static class Host {
		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int frame;
			internal float until;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static float time;
		internal static int frame;

		/// <summary>Clears the scene and the engine's state, for a new scene.</summary>
		public static void Reset() {
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			pressed.Clear();
			Social.Active = null;
			Advertisements.Advertisement.initialized = false;
		}

		/// <summary>The key is down during the next frame only.</summary>
		public static void Press(KeyCode key) {
			pressed.Add(key);
		}

		public static void Frame(float deltaTime = 0.1f) {
			frame++;
			time += deltaTime;
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				Call(behaviour, "Update");
			}
			foreach (Routine run in routines.ToList()) {
				if (run.frame < frame && Ready(run)) {
					Advance(run);
				}
			}
			foreach (Routine run in routines.Where(r => r.body.Current is WaitForEndOfFrame).ToList()) {
				Advance(run);
			}
			pressed.Clear();
			foreach (GameObject gone in doomed) {
				Remove(gone);
			}
			doomed.Clear();
		}

		/// <summary>Runs frames until no coroutine is waiting (a bounded number).</summary>
		public static void Settle() {
			for (int n = 0; n < 3000 && (n == 0 || routines.Count > 0); n++) {
				Frame();
				if (routines.Any(r => r.body.Current is WWW)) {
					Thread.Sleep(10);
				}
			}
		}

		static void Remove(GameObject gone) {
			gone.destroyed = true;
			objects.Remove(gone);
			gone.transform.SetParent(null);
			foreach (Transform child in gone.transform.children.ToList()) {
				Remove(child.gameObject);
			}
		}

		static bool Ready(Routine run) {
			object wait = run.body.Current;
			if (wait is WaitForSeconds) {
				return time >= run.until - 1e-4f;
			}
			if (wait is WWW www) {
				return www.isDone;
			}
			return !(wait is WaitForEndOfFrame);
		}

		internal static void Advance(Routine run) {
			if (run.owner.gameObject.destroyed) {
				routines.Remove(run);
				return;
			}
			bool more = false;
			try {
				more = run.body.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e);
			}
			if (!more) {
				routines.Remove(run);
			} else if (run.body.Current is WaitForSeconds wait) {
				run.until = time + wait.seconds;
			}
		}

		static void Call(MonoBehaviour behaviour, string methodName) {
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null) {
				Call(behaviour, method, null);
			}
		}

		/// <summary>As in Unity, an exception in the game's code is logged and the frame goes on.</summary>
		internal static void Call(MonoBehaviour behaviour, MethodInfo method, object[] args) {
			try {
				method.Invoke(behaviour, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}
	}
}
