// Stand-in for Unity's engine: objects, game objects and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal static readonly Dictionary<int, Object> live = new Dictionary<int, Object>();
		internal int id;
		internal bool destroyed;
		string objectName = "";

		public Object()
		{
			id = ++lastId;
			live[id] = this;
		}

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID() { return id; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return this == other as Object; }

		public override int GetHashCode() { return id; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float seconds)
		{
			if (!(obj is null)) PlayerLoop.destroys.Add((obj, Time.time + seconds));
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject root = original is Component c ? c.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copier.CloneTree(root, map);
			copy.name = root.name + "(Clone)";
			PlayerLoop.Awake(copy);
			return (T)map[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Here Awake runs inside the plain Instantiate before the position and rotation are
			// set, while Unity places the copy before Awake runs.
			T copy = Instantiate(original);
			Transform t = copy is Component c ? c.transform : ((GameObject)(Object)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		internal virtual void MarkDestroyed()
		{
			destroyed = true;
			live.Remove(id);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			PlayerLoop.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted here; Unity rejects a tag that is not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool InScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) PlayerLoop.Awake(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			Copier.FillSerialized(component);
			// A RectTransform takes the place of the plain Transform.
			if (component is Transform) components[0] = component; else components.Add(component);
			if (InScene && activeInHierarchy) PlayerLoop.Awake(component);
			return component;
		}

		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }

		public T[] GetComponents<T>()
		{
			if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed.");
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		/// <summary>
		/// Inactive children are searched here too, while Unity's GetComponentInChildren skips
		/// inactive objects by default.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return PlayerLoop.objects.Find(o => o.InScene && o.activeInHierarchy && o.tag == tag);
		}

		internal override void MarkDestroyed()
		{
			base.MarkDestroyed();
			foreach (Component component in components) component.MarkDestroyed();
			foreach (Transform child in transform.children.ToList()) child.gameObject.MarkDestroyed();
			transform.SetParent(null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool isEnabled = true;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			if (routine.MoveNext()) PlayerLoop.coroutines.Add(coroutine);
			return coroutine;
		}

		public void StopAllCoroutines() { PlayerLoop.coroutines.RemoveAll(c => c.owner == this); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

		public static ScriptableObject CreateInstance(Type type)
		{
			var instance = (ScriptableObject)Activator.CreateInstance(type, true);
			instance.name = "";
			Copier.FillSerialized(instance);
			PlayerLoop.Send(instance, "Awake");
			return instance;
		}
	}
}
