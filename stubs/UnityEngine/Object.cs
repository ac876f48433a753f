// Stand-in for the Unity engine's objects and components (UnityEngine.dll, 4.x API); not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// Clones the whole object of original, its components and child objects; the clone's script
		// fields that pointed at the original's own parts point at the clone's parts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = source.Clone(map, null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Object part in map.Values) if (part is MonoBehaviour) Remap(part, map);
			Engine.Awaken(map.Values.OfType<GameObject>());
			return map[original];
		}

		static void Remap(Object script, Dictionary<Object, Object> map) {
			for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(script);
					Object own;
					if (value is Object && map.TryGetValue((Object)value, out own)) field.SetValue(script, own);
					else if (value is Object[]) {
						var copy = (Object[])((Object[])value).Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy[i] != null && map.TryGetValue(copy[i], out own)) copy[i] = own;
						field.SetValue(script, copy);
					}
				}
		}

		/// <summary>
		/// Only components are searched here, so a call with typeof(GameObject) gives an empty
		/// array, unlike Unity, which returns the active GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) { return Engine.Live<Component>().Where(type.IsInstanceOfType).ToArray(); }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { if (obj != null) Engine.doomed.Add(obj); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool active = true;
		// Stand-in only: set by the host on the prefabs it makes; a prefab and its children are
		// neither updated nor found, their clones are.
		public bool prefab;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T AddComponent<T>() where T : Component { return (T)Attach((Component)Activator.CreateInstance(typeof(T))); }
		Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// Calls the method of that name on every script of the object, with value where it takes one.
		public void SendMessage(string methodName, object value = null) {
			// An object with no script that has the method gets nothing and no error here, unlike
			// Unity, whose SendMessage by default logs an error when nothing receives it.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) script.Send(methodName, value);
		}

		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(o => o.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.Live().FirstOrDefault(o => o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(o => o.tag == tag).ToArray(); }

		internal GameObject Clone(Dictionary<Object, Object> map, Transform parent) {
			var copy = new GameObject(name) { tag = tag, active = active };
			copy.components.Clear();
			map[this] = copy;
			foreach (Component component in components) {
				Component part = component.Copy(copy);
				map[component] = part;
				copy.components.Add(part);
			}
			copy.transform.parent = parent;
			foreach (Transform child in transform.children) child.gameObject.Clone(map, copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public AudioSource audio { get { return gameObject.audio; } }
		// The engine's 4.x shorthand for the object's active flag.
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		internal virtual Component Copy(GameObject owner) {
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
		// Called when the object becomes live, at a scene's load or at Instantiate.
		internal virtual void Awaken() { }
	}

	public class MonoBehaviour : Component {
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		internal bool started;
		List<IEnumerator> routines = new List<IEnumerator>();

		/// <summary>
		/// This stub writes the message to standard output, unlike Unity, where print goes to the
		/// log through Debug.Log.
		/// </summary>
		public static void print(object message) { Console.WriteLine(message); }

		// Runs the routine up to its first yield; Engine.Frame resumes it once a frame.
		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) routines.Add(routine); }
		internal void Resume() {
			// What a routine yields is ignored: it is resumed every frame, so a yielded
			// WaitForSeconds does not delay it, unlike Unity, which waits that long.
			foreach (IEnumerator routine in routines.ToArray()) if (!routine.MoveNext()) routines.Remove(routine);
		}

		// Messages go by name, as the engine sends them; an error is printed and the frame goes on.
		internal void Send(string name, object value) {
			var key = Tuple.Create(GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			} catch (Exception e) {
				Console.Error.WriteLine(e);
			}
		}

		internal override Component Copy(GameObject owner) {
			var copy = (MonoBehaviour)base.Copy(owner);
			copy.started = false;
			copy.routines = new List<IEnumerator>();
			return copy;
		}
		internal override void Awaken() { Send("Awake", null); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float localAngle;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the local position, rotation and scale.
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Scale(localPosition, parent.lossyScale, false); }
			set { localPosition = parent == null ? value : Scale(Quaternion.Euler(0, 0, -parent.rotation.angle) * (value - parent.position), parent.lossyScale, true); }
		}
		public Quaternion rotation {
			get { return Quaternion.Euler(0, 0, parent == null ? localAngle : parent.rotation.angle + localAngle); }
			set { localAngle = value.angle - (parent == null ? 0 : parent.rotation.angle); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 lossyScale { get { return parent == null ? localScale : Scale(localScale, parent.lossyScale, false); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		static Vector3 Scale(Vector3 v, Vector3 s, bool inverse) {
			return inverse ? new Vector3(v.x / s.x, v.y / s.y, v.z / s.z) : new Vector3(v.x * s.x, v.y * s.y, v.z * s.z);
		}

		internal override Component Copy(GameObject owner) {
			var copy = (Transform)base.Copy(owner);
			copy.parentTransform = null;
			copy.children = new List<Transform>();
			return copy;
		}
	}
}
