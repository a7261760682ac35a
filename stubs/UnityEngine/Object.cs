// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Transform,
// MonoBehaviour) and Instantiate, only what the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;
		internal static int lastId;
		internal readonly int id = ++lastId;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool gone(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return gone(a) || gone(b) ? gone(a) && gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !gone(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return id; }

		// A copy of the whole hierarchy, named NAME(Clone); references into it point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.rotation = rotation;
			copy.transform.position = position;
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component)
					CopyFields(pair.Key, pair.Value, copies);
			}
			foreach (Object o in copies.Values)
			{
				if (o is MonoBehaviour)
					Engine.Awake((MonoBehaviour)o);
			}
			return copies[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = parent == null ? Vector3.zero : source.transform.position - source.transform.parent.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
					copies[c] = copy.AddComponent(c.GetType());
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
		{
			foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = f.GetValue(from);
				if (value is Array)
				{
					var array = (Array)((Array)value).Clone();
					for (int i = 0; i < array.Length; i++)
						array.SetValue(Remap(array.GetValue(i), copies), i);
					value = array;
				}
				f.SetValue(to, Remap(value, copies));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			return value is Object && copies.TryGetValue((Object)value, out copy) ? copy : value;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			if (o)
				Engine.destroying.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : (GameObject)o;
			go.transform.root.gameObject.kept = true;
		}

		public static Object[] FindSceneObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Engine.scene)
			{
				if (type == typeof(GameObject))
					found.Add(go);
				else
					found.AddRange(go.components.FindAll(c => type.IsInstanceOfType(c)));
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal readonly bool isAsset;
		public string tag = "Untagged";
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			isAsset = Engine.makingPrefabs;
			AddComponent(typeof(Transform));
			if (!isAsset)
				Engine.scene.Add(this);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
			{
				for (Type t = c.GetType(); t != null; t = t.BaseType)
				{
					if (t.Name == type)
						return c;
				}
			}
			return null;
		}

		public void SendMessage(string method)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour)
					Engine.Send((MonoBehaviour)c, method);
			}
		}

		public static GameObject Find(string name) { return Engine.scene.Find(go => go.name == name); }
		public static GameObject FindWithTag(string tag) { return Engine.scene.Find(go => go.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.scene.FindAll(go => go.tag == tag).ToArray(); }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Light light { get { return owner.light; } }
		public Animation animation { get { return owner.animation; } }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) { Console.WriteLine(message); }
	}

	public sealed class Transform : Component
	{
		Vector3 worldPosition;
		Quaternion worldRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		// World position; the children keep their offsets when it moves.
		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 shift = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children)
					child.position = child.position + shift;
			}
		}

		internal Vector3 localPosition { set { position = (parentTransform == null ? Vector3.zero : parentTransform.position) + value; } }
		public Quaternion rotation { get { return worldRotation; } set { worldRotation = value.normalized; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		// Along the object's own axes.
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
	}
}
