// Stand-in for the Unity engine (UnityEngine): the scene's objects, components and transforms,
// with only the members that the scripts and the example call. Transforms are translation only.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>Carried out at the end of the frame in which the delay is up.</summary>
		public static void Destroy(Object obj, float seconds)
		{
			if (obj != null)
				Player.doomed.Add((obj, Player.now + seconds));
		}

		internal void Kill()
		{
			destroyed = true;
			if (this is GameObject gameObject) {
				GameObject.all.Remove(gameObject);
				gameObject.transform.parent = null;
				foreach (Component component in gameObject.components)
					component.destroyed = true;
				foreach (Transform child in gameObject.transform)
					child.gameObject.Kill();
			} else if (this is Component component) {
				component.gameObject.components.Remove(component);
			}
		}

		/// <summary>Gives an active copy of a GameObject, its children and their components.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, so a Component throws InvalidCastException,
			// and the copy is always made active; Unity also clones from a component and keeps the
			// original's active state.
			GameObject copy = Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component component in original.components)
				if (!(component is Transform))
					copy.Add((Component)component.MemberwiseClone());
			foreach (Transform child in original.transform)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>The first component of that type on an active object.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in GameObject.all)
				if (gameObject.activeInHierarchy && gameObject.GetComponent(type))
					return gameObject.GetComponent(type);
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Add(new Transform());
			all.Add(this);
		}

		/// <summary>Finds an active object by its name.</summary>
		public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>Adds the component and calls its Awake; private constructors are allowed.</summary>
		public T AddComponent<T>() where T : Component => (T)Add((T)Activator.CreateInstance(typeof(T), true));

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			// Awake runs at once even on an inactive object, while Unity waits until the object
			// becomes active.
			Player.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		internal Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		/// <summary>Finds a component by the name of its type, as GetComponent("Halo").</summary>
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component component in components)
				if (component is T match)
					found.Add(match);
			foreach (Transform child in transform)
				child.gameObject.Collect(found, includeInactive);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component => gameObject.GetComponentsInChildren<T>(includeInactive);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the named coroutine of this script up to its first yield.</summary>
		public void StartCoroutine(string methodName)
		{
			Player.Advance(this, methodName, (IEnumerator)Player.Call(this, methodName));
		}

		/// <summary>Stops every coroutine of this script started under that name.</summary>
		public void StopCoroutine(string methodName)
		{
			Player.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Position only: the world position is the parent's plus the local one; rotation is kept, not applied.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation;

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get { return mParent; }
			set {
				Vector3 world = position;
				if (mParent != null)
					mParent.children.Remove(this);
				mParent = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		/// <summary>A direct child by name, inactive ones included.</summary>
		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material() };
		public Material[] materials => sharedMaterials;
		public Material sharedMaterial { get { return sharedMaterials[0]; } set { sharedMaterials[0] = value; } }
		/// <summary>
		/// This gives the shared material itself; Unity's material copies it for this renderer on
		/// first use.
		/// </summary>
		public Material material => sharedMaterial;
	}

	public class MeshRenderer : Renderer { }
	public class MeshFilter : Component { }
	public class Collider : Component { public bool enabled = true; }
	public class Halo : Behaviour { }

	public class AudioSource : Behaviour
	{
		public int timesPlayed;
		public void Play() { timesPlayed++; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// This takes the first camera on an active object and ignores tags; Unity's main wants the
		/// MainCamera tag.
		/// </summary>
		public static Camera main => (Camera)FindObjectOfType(typeof(Camera));
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored; Unity adds the required component when this one is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
