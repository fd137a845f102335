// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour. Messages (Awake, Start, Update, ...) are sent by name through Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// A destroyed object compares equal to null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DestroyObject(Object obj) { Engine.Destroy(obj, 0); }
		public static void DontDestroyOnLoad(Object target) { Engine.KeepOnLoad(target); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, position, rotation);
		}

		/// <summary>
		/// Assets (materials) are copied; GameObjects go through Engine.Instantiate.
		/// </summary>
		internal virtual Object CloneAsset() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool asset;
		internal bool keep;
		bool active = true;

		/// <summary>
		/// Any string is accepted here; Unity throws when a tag that is not defined in the project
		/// is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			Transform t = rect ? new RectTransform() : new Transform();
			t.gameObject = this;
			this.components.Add(t);
			Engine.Register(this);
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform) && type != typeof(Transform))
					AddComponent(type);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			bool was = activeInHierarchy;
			active = value;
			Engine.ActiveChanged(this, was);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
					return c as T;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy)
				return null;
			T own = GetComponent<T>();
			if (own != null)
				return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			// A missing receiver is reported through Debug.Log, where Unity logs it as an error.
			if (!Engine.Send(this, methodName) && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Find, FindWithTag and FindGameObjectsWithTag see active objects only.
		/// </summary>
		public static GameObject Find(string name)
		{
			// Only exact names match in this stub, while Unity's Find also takes a path such as
			// "Parent/Child".
			foreach (GameObject g in Engine.Live())
			{
				if (g.name == name && g.activeInHierarchy)
					return g;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here; Unity throws.
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.Live())
			{
				if (g.tag == tag && g.activeInHierarchy)
					found.Add(g);
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }

		/// <summary>
		/// Engine components act here where Unity's native side would on enable (play on awake).
		/// </summary>
		internal virtual void EngineEnable() { }

		internal virtual void EngineDisable() { }

		/// <summary>
		/// A copy for Instantiate; engine components override where they hold lists.
		/// </summary>
		internal virtual Component CloneComponent() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
					return;
				isEnabled = value;
				Engine.EnabledChanged(this);
			}
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waiting;
		internal int readyFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// The world position, rotation and scale stay as they were, as in Unity.
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				rotation = rot;
				position = pos;
				Vector3 p = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(scale.x / p.x, scale.y / p.y, p.z == 0 ? scale.z : scale.z / p.z);
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
					return localPosition;
				return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 p = parentTransform.lossyScale;
				Vector3 local = parentTransform.rotation.inverse * (value - parentTransform.position);
				localPosition = new Vector3(p.x == 0 ? 0 : local.x / p.x, p.y == 0 ? 0 : local.y / p.y, p.z == 0 ? local.z : local.z / p.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : parentTransform.rotation.inverse * value; }
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		internal override Component CloneComponent()
		{
			Transform t = (Transform)base.CloneComponent();
			t.children = new List<Transform>();
			t.parentTransform = null;
			return t;
		}

		internal void AttachClone(Transform parentClone)
		{
			parentTransform = parentClone;
			parentClone.children.Add(this);
		}
	}

	/// <summary>
	/// UI layout is the host's: anchoredPosition and sizeDelta are kept as set.
	/// </summary>
	public sealed class RectTransform : Transform
	{
		/// <summary>
		/// Both fields are plain values here: setting them does not move position or localPosition,
		/// which Unity keeps linked to anchoredPosition.
		/// </summary>
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}
}
