// Stand-in for Unity's player loop: the live objects, messages sent by name, the frame in Unity's
// order, coroutines, mouse messages, visibility, destroys and scene loading. Player (Player.cs) is
// the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the simulated player loop from static state that all its methods share: the live
	/// objects, running coroutines, pending destroys and the renderers last seen in view. Frame
	/// advances the clock, loads any pending scene and sends mouse messages. It then runs Start,
	/// Update, coroutines, particles, OnGUI, visibility checks and animation events, and carries
	/// out due destroys last, walking copies of its lists wherever messages run so that a message
	/// may add or remove objects. Messages are found by reflection from their name and argument
	/// count and cached per type. Instantiate clones a hierarchy, repoints references into the copy
	/// and then wakes it, while Build holds Awake back until a scene's builder returns; Clear
	/// resets everything between runs.
	/// </summary>
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<Object> doomedSet = new HashSet<Object>();
		static readonly HashSet<Renderer> seen = new HashSet<Renderer>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<Component> deferred;
		static GameObject pressed;
		static GameObject hovered;

		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int pendingScene = -1;
		internal static AsyncOperation pendingAsync;
		internal static int frame;

		internal static void Clear()
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			doomed.Clear();
			doomedSet.Clear();
			seen.Clear();
			deferred = null;
			pressed = null;
			hovered = null;
			pendingScene = -1;
			pendingAsync = null;
			frame = 0;
		}

		internal static IEnumerable<GameObject> Live() { return objects.ToArray(); }

		internal static void Register(GameObject g) { objects.Add(g); }

		/// <summary>
		/// While a scene is built, Awake waits until every object holds its field values, as a
		/// loaded scene's objects do.
		/// </summary>
		internal static void Added(Component c)
		{
			if (deferred != null)
				deferred.Add(c);
			else if (c.gameObject.activeInHierarchy)
				Wake(c);
		}

		static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
			Behaviour b = c as Behaviour;
			if (b == null || b.enabled)
			{
				c.EngineEnable();
				Call(c, "OnEnable", null);
			}
		}

		static void Disable(Component c)
		{
			c.EngineDisable();
			Call(c, "OnDisable", null);
		}

		static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (Transform child in g.transform.children.ToArray())
			{
				foreach (GameObject d in Tree(child.gameObject))
					yield return d;
			}
		}

		internal static void ActiveChanged(GameObject g, bool wasActive)
		{
			if (deferred != null || g.asset || wasActive == g.activeInHierarchy)
				return;
			foreach (GameObject d in Tree(g))
			{
				// Below g, only what was (or is now) active in the hierarchy is told.
				bool reached = true;
				for (Transform t = d.transform; t != g.transform; t = t.parent)
					reached &= t.gameObject.activeSelf;
				foreach (Component c in d.components.ToArray())
				{
					if (reached && wasActive && (!(c is Behaviour) || ((Behaviour)c).enabled))
						Disable(c);
					else if (reached && !wasActive)
						Wake(c);
				}
			}
			if (wasActive)
				coroutines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (deferred != null || !b.awoken || !b.gameObject.activeInHierarchy)
				return;
			if (b.enabled)
				Wake(b);
			else
				Disable(b);
		}

		/// <summary>
		/// Finds an instance method by name, public or private, on the type or its bases.
		/// </summary>
		static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && t != typeof(Component) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == args)
						found = m;
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// Calls a message; an exception is logged and the caller goes on, as in Unity.
		/// </summary>
		internal static object Call(Component c, string name, object arg)
		{
			MethodInfo m = Method(c.GetType(), name, arg == null ? 0 : 1);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(c, arg == null ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		internal static bool Send(GameObject g, string name, object arg = null)
		{
			bool any = false;
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed && Method(c.GetType(), name, arg == null ? 0 : 1) != null)
				{
					any = true;
					Call(c, name, arg);
				}
			}
			return any;
		}

		static bool Runs(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !doomedSet.Contains(b) && !doomedSet.Contains(b.gameObject);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
			{
				foreach (Component c in g.components)
				{
					if (c is MonoBehaviour)
						all.Add((MonoBehaviour)c);
				}
			}
			return all;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner };
			if (Step(co))
				coroutines.Add(co);
			return co;
		}

		/// <summary>
		/// Runs the coroutine to its next yield; false once it has ended.
		/// </summary>
		static bool Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Debug.Log("Exception in coroutine of " + co.owner.GetType().Name + ": " + e);
				return false;
			}
			co.waiting = co.routine.Current;
			co.readyFrame = frame + 1;
			return true;
		}

		static bool Ready(Coroutine co)
		{
			WWW www = co.waiting as WWW;
			if (www != null)
				return www.Wait();
			AsyncOperation op = co.waiting as AsyncOperation;
			if (op != null)
				return op.isDone;
			// Any other yielded value resumes on the next frame, so a yielded Coroutine does not
			// hold this one until it ends, as it would in Unity.
			return frame >= co.readyFrame;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null || doomedSet.Contains(obj))
				return;
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			if (t <= 0)
				doomedSet.Add(obj);
		}

		/// <summary>
		/// Destroyed components get OnDisable here but never OnDestroy, which Unity sends to each
		/// destroyed component whose object had been active.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject g = obj as GameObject;
			if (g == null)
			{
				Component c = obj as Component;
				if (c == null)
				{
					obj.destroyed = true;
					return;
				}
				if (c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled))
					Call(c, "OnDisable", null);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				coroutines.RemoveAll(r => r.owner == c);
				return;
			}
			if (g.activeInHierarchy)
			{
				// Every enabled component in the tree gets OnDisable, including those under an
				// inactive child, which Unity had never enabled and so does not disable.
				foreach (GameObject d in Tree(g))
				{
					foreach (Component c in d.components.ToArray())
					{
						if (!(c is Behaviour) || ((Behaviour)c).enabled)
							Call(c, "OnDisable", null);
					}
				}
			}
			if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
			foreach (GameObject d in Tree(g))
			{
				d.destroyed = true;
				objects.Remove(d);
				foreach (Component c in d.components)
					c.destroyed = true;
			}
			coroutines.RemoveAll(r => r.owner.destroyed);
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			while (g.transform.parent != null)
				g = g.transform.parent.gameObject;
			g.keep = true;
		}

		internal static Object Instantiate(Object original, Vector3? position = null, Quaternion? rotation = null)
		{
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (source == null)
				return original.CloneAsset();
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = Clone(source, null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position ?? source.transform.position;
			clone.transform.rotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Value is Component)
					Remap((Component)pair.Value, map);
			}
			foreach (GameObject d in Tree(clone))
			{
				foreach (Component c in d.components.ToArray())
					Added(c);
			}
			return original is Component ? (Object)map[original] : clone;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(source.name);
			g.tag = source.tag;
			if (!source.activeSelf)
				g.SetActive(false);
			map[source] = g;
			foreach (Component c in source.components)
			{
				Component copy;
				if (c.GetType().Assembly == typeof(Engine).Assembly)
				{
					copy = c.CloneComponent();
				}
				else
				{
					// Like Unity, a fresh script with its field initializers, then the serialized
					// fields copied over.
					copy = (Component)Activator.CreateInstance(c.GetType());
					// Values are copied by reference, so a serialized list, array or class
					// instance stays shared with the original unless Remap replaces it, whereas
					// Unity gives the clone its own copy.
					foreach (FieldInfo f in Serialized(c.GetType()))
						f.SetValue(copy, f.GetValue(c));
					((Behaviour)copy).enabled = ((Behaviour)c).enabled;
				}
				copy.gameObject = g;
				copy.awoken = false;
				copy.destroyed = false;
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).started = false;
				if (copy is Transform)
					g.components[0] = copy;
				else
					g.components.Add(copy);
				map[c] = copy;
			}
			if (parent != null)
				g.transform.AttachClone(parent);
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, g.transform, map);
			return g;
		}

		static IEnumerable<FieldInfo> Serialized(Type type)
		{
			for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
						yield return f;
				}
			}
		}

		/// <summary>
		/// References to parts of the original hierarchy are pointed at the clone's parts.
		/// </summary>
		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "owner" || f.FieldType.IsValueType)
						continue;
					object value = f.GetValue(c);
					object mapped;
					if (value is Object && map.TryGetValue(value, out mapped))
					{
						f.SetValue(c, mapped);
					}
					else if (value is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array copy = (Array)((Array)value).Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							object item = copy.GetValue(i);
							if (item != null && map.TryGetValue(item, out mapped))
								copy.SetValue(mapped, i);
						}
						f.SetValue(c, copy);
					}
					else if (value is IList && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
					{
						IList copy = (IList)Activator.CreateInstance(f.FieldType);
						foreach (object item in (IList)value)
							copy.Add(item != null && map.TryGetValue(item, out mapped) ? mapped : item);
						f.SetValue(c, copy);
					}
				}
			}
		}

		/// <summary>
		/// Builds a scene: the builder makes its objects, then each gets Awake and OnEnable.
		/// </summary>
		internal static void Build(Action builder)
		{
			List<Component> outer = deferred;
			deferred = new List<Component>();
			try
			{
				builder();
			}
			finally
			{
				List<Component> built = deferred;
				deferred = outer;
				foreach (Component c in built)
				{
					if (!c.destroyed && c.gameObject.activeInHierarchy && !doomedSet.Contains(c.gameObject))
						Added(c);
				}
			}
		}

		static void LoadScene(int index)
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (g.transform.parent == null && !g.keep)
					DestroyNow(g);
			}
			Application.SetLoaded(index);
			Build(scenes[index].Value);
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.gameObject.activeInHierarchy && b.enabled)
					Call(b, "OnLevelWasLoaded", index);
			}
		}

		/// <summary>
		/// One frame in Unity's order.
		/// </summary>
		internal static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			if (pendingAsync != null && pendingAsync.allowSceneActivation)
			{
				AsyncOperation op = pendingAsync;
				pendingAsync = null;
				LoadScene(op.scene);
				op.isDone = true;
			}
			else if (pendingScene >= 0)
			{
				int index = pendingScene;
				pendingScene = -1;
				LoadScene(index);
			}
			Input.BeginFrame();
			MouseMessages();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started && b.awoken && Runs(b))
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start", null) as IEnumerator;
					if (routine != null)
						StartCoroutine(b, routine);
				}
			}
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && Runs(b))
					Call(b, "Update", null);
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (coroutines.Contains(co) && !co.owner.destroyed && Ready(co) && !Step(co))
					coroutines.Remove(co);
			}
			foreach (GameObject g in objects.ToArray())
			{
				foreach (Component c in g.components)
				{
					if (c is ParticleSystem && g.activeInHierarchy)
						((ParticleSystem)c).Simulate();
				}
			}
			GUI.texts.Clear();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && Runs(b))
					Call(b, "OnGUI", null);
			}
			Visibility();
			Animator.Fire();
			foreach (KeyValuePair<Object, float> pair in doomed.ToArray())
			{
				if (pair.Value <= Time.time)
				{
					doomed.Remove(pair);
					doomedSet.Remove(pair.Key);
					DestroyNow(pair.Key);
				}
			}
			Input.EndFrame();
		}

		/// <summary>
		/// The object under the mouse: an enabled box collider around it, nearest the camera; of
		/// equal depth, the one made last.
		/// </summary>
		static GameObject Hit()
		{
			Camera cam = Camera.main;
			if (cam == null)
				return null;
			Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
			GameObject best = null;
			foreach (GameObject g in objects)
			{
				Collider2D col = g.GetComponent<Collider2D>();
				if (col == null || !col.enabled || !g.activeInHierarchy)
					continue;
				Bounds b = col.bounds;
				if (Math.Abs(p.x - b.center.x) <= b.size.x / 2 && Math.Abs(p.y - b.center.y) <= b.size.y / 2
					&& (best == null || g.transform.position.z <= best.transform.position.z))
					best = g;
			}
			return best;
		}

		static void MouseMessages()
		{
			GameObject hit = Hit();
			if (hovered != null && hovered != hit)
				Send(hovered, "OnMouseExit");
			if (hit != null)
			{
				if (hit != hovered)
					Send(hit, "OnMouseEnter");
				Send(hit, "OnMouseOver");
			}
			hovered = hit;
			if (Input.GetMouseButtonDown(0))
			{
				pressed = hit;
				if (hit != null)
					Send(hit, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0) && pressed != null)
			{
				Send(pressed, "OnMouseDrag");
			}
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				GameObject was = pressed;
				pressed = null;
				Send(was, "OnMouseUp");
				if (hit == was)
					Send(was, "OnMouseUpAsButton");
			}
		}

		/// <summary>
		/// A renderer that was inside a camera's view and has left it gets OnBecameInvisible.
		/// </summary>
		static void Visibility()
		{
			foreach (GameObject g in objects.ToArray())
			{
				foreach (Component c in g.components.ToArray())
				{
					Renderer r = c as Renderer;
					if (r == null || r.destroyed)
						continue;
					// Only OnBecameInvisible is ever sent; Unity also sends OnBecameVisible when a
					// renderer comes into a camera's view.
					bool visible = r.enabled && g.activeInHierarchy && r.InView();
					if (visible)
						seen.Add(r);
					else if (seen.Remove(r))
						Send(g, "OnBecameInvisible");
				}
			}
		}
	}
}
