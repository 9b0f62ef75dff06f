// Stand-in for the Unity engine, written for this project: a plain version of Object, GameObject,
// Component, Behaviour and MonoBehaviour with the lifecycle, Invoke, coroutines and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;

		public virtual string name { get { return objName; } set { objName = value; } }
		public override string ToString() { return name; }
		/// <summary>
		/// The ID here is the object's runtime hash code, which need not be unique; Unity gives
		/// each object its own distinct ID.
		/// </summary>
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		internal static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool da = Dead(a), db = Dead(b); return da || db ? da && db : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
		public override int GetHashCode() { return GetInstanceID(); }

		public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static T Instantiate<T>(T original) where T : Object
		{
			Transform t = Engine.TreeOf(original)?.transform;
			return (T)Engine.Instantiate(original, null, false, t?.position, t?.rotation);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Instantiate(original, null, false, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Engine.Instantiate(original, parent, false, position, rotation); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Instantiate(original, parent, false, null, null); }
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.comps.Where(c => c is T && !c.destroyed && c.go.Live).Cast<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep, prefabRoot;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Engine.Attach(this, transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool IsPrefab { get { return transform.root.gameObject.prefabRoot; } }
		internal bool Live
		{
			get
			{
				if (destroyed) return false;
				Transform t = transform;
				for (; ; t = t.parent)
				{
					if (!t.gameObject.active) return false;
					if (t.parent == null) return !t.gameObject.prefabRoot;
				}
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			Engine.ChangeActivation(this, () => active = value);
		}
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = Engine.AddRaw(this, type);
			if (!Engine.deferWake && Live) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Engine.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && Engine.Method(c.GetType(), methodName) != null)
				{
					received = true;
					Engine.Call(c, methodName, value);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>
		/// The name is matched whole here, so "Parent/Child" finds only an object literally named
		/// that, unlike Unity, which treats a slash as a hierarchy path.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.Live); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.Live); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && g.Live).ToArray(); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, enableSent, started;
		internal virtual void OnWake() { }

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		public bool enabled { get { return enabledField; } set { Engine.SetEnabled(this, value); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.now + time, rate = -1f }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.now + time, rate = repeatRate }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == (object)this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.target == (object)this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return Engine.StartCoroutine(this, Engine.Call(this, methodName, value) as IEnumerator, methodName);
		}
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(c => c.owner == this && c.routine == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(c => c == routine); }
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(c => c.owner == this && c.methodName == methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(c => c.owner == this); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int frameYielded;
		internal double until = double.MinValue, realUntil = double.MinValue;
		internal Coroutine waitFor;
	}

	// The engine's world and frame loop (not Unity API; EngineHost is its public face).
	internal static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public double due; public float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> comps = new List<Component>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<KeyValuePair<Object, double>> delayedDestroys = new List<KeyValuePair<Object, double>>();
		internal static bool deferWake;
		internal static string pendingLoad;
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal static void Clear()
		{
			objects.Clear(); comps.Clear(); colliders.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); delayedDestroys.Clear();
			deferWake = false; pendingLoad = null;
		}

		// ---- reflection ----
		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue(type, out var byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			if (byName.TryGetValue(name, out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			byName[name] = m;
			return m;
		}

		internal static object Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				if (ps.Length == 0) return m.Invoke(c, null);
				if (arg != null && !ps[0].ParameterType.IsInstanceOfType(arg) && arg is IConvertible)
					arg = Convert.ChangeType(arg, ps[0].ParameterType);
				return m.Invoke(c, new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				EngineHost.Report(e.InnerException ?? e, c.GetType().Name + "." + name);
				return null;
			}
		}

		// ---- hierarchy ----
		// Object's == treats every destroyed object as null, so lists drop items by reference.
		internal static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => ReferenceEquals(x, item));
			if (i >= 0) list.RemoveAt(i);
		}

		internal static void Attach(GameObject g, Component c)
		{
			c.go = g;
			g.components.Add(c);
			comps.Add(c);
			if (c is Collider col) colliders.Add(col);
		}

		internal static Component AddRaw(GameObject g, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(g, c);
			return c;
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			var list = new List<GameObject>();
			void Walk(Transform t) { list.Add(t.gameObject); foreach (Transform ch in t.children) Walk(ch); }
			Walk(root.transform);
			return list;
		}

		internal static GameObject TreeOf(Object o) { return o as GameObject ?? (o as Component)?.gameObject; }

		// ---- waking ----
		internal static void Wake(Component c)
		{
			if (c.destroyed || !c.go.Live) return;
			if (!c.awoken)
			{
				c.awoken = true;
				c.OnWake();
				if (c is MonoBehaviour) Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabledField && !c.enableSent && !c.destroyed && c.go.Live)
			{
				c.enableSent = true;
				if (c is MonoBehaviour) Call(c, "OnEnable");
			}
		}

		static void Disable(Component c)
		{
			if (!c.enableSent) return;
			c.enableSent = false;
			if (c is MonoBehaviour) Call(c, "OnDisable");
		}

		internal static void WakeTree(GameObject root)
		{
			if (deferWake) return;
			foreach (GameObject g in Tree(root))
				if (g.Live)
					foreach (Component c in g.components.ToArray()) Wake(c);
		}

		internal static void ChangeActivation(GameObject root, Action change)
		{
			List<GameObject> tree = Tree(root);
			bool[] before = tree.Select(g => g.Live).ToArray();
			change();
			for (int i = 0; i < tree.Count; i++)
				if (before[i] && !tree[i].Live)
				{
					foreach (Component c in tree[i].components.ToArray()) Disable(c);
					StopCoroutines(co => co.owner.go == tree[i]);
				}
			if (deferWake) return;
			for (int i = 0; i < tree.Count; i++)
				if (!before[i] && tree[i].Live)
					foreach (Component c in tree[i].components.ToArray()) Wake(c);
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.enabledField == value) return;
			b.enabledField = value;
			if (b.go == null) return;
			if (value) { if (!deferWake) Wake(b); }
			else Disable(b);
		}

		internal static void WakeAll()
		{
			foreach (Component c in comps.ToArray())
				if (!c.awoken || (c is Behaviour b && b.enabledField && !c.enableSent)) Wake(c);
		}

		// ---- destroying ----
		internal static void Destroy(Object obj, float t)
		{
			if (Object.Dead(obj)) return;
			if (t > 0f) delayedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
			else destroyQueue.Add(obj);
		}

		internal static void FlushDestroys()
		{
			foreach (var d in delayedDestroys.Where(d => d.Value <= Time.now + 1e-6).ToList())
			{
				delayedDestroys.RemoveAll(x => ReferenceEquals(x.Key, d.Key));
				destroyQueue.Add(d.Key);
			}
			Object[] queue = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in queue) DestroyNow(o);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.Dead(obj)) return;
			if (obj is GameObject g)
			{
				List<GameObject> tree = Tree(g);
				List<Component> all = tree.SelectMany(x => x.components).ToList();
				foreach (Component c in all) Disable(c);
				foreach (Component c in all) if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
				foreach (Component c in all) Forget(c);
				foreach (GameObject x in tree) { x.destroyed = true; RemoveRef(objects, x); }
				g.transform.Detach();
			}
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component c)
			{
				Disable(c);
				if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
				Forget(c);
				RemoveRef(c.go.components, c);
			}
			else obj.destroyed = true;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			RemoveRef(comps, c);
			if (c is Collider col) RemoveRef(colliders, col);
			invokes.RemoveAll(i => i.target == (object)c);
			StopCoroutines(co => co.owner == (object)c);
		}

		// ---- instantiating ----
		internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
		{
			GameObject src = TreeOf(original);
			if (src == null)
			{
				Object asset = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, asset, new Dictionary<object, object>(), typeof(Object));
				asset.name = original.name + "(Clone)";
				return asset;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component oc && !(oc is Transform))
					CopyFields(oc, pair.Value, map, typeof(Component));
			Transform t = copy.transform;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			if (parent != null) t.Reparent(parent, false);
			if (position.HasValue) t.position = position.Value;
			if (rotation.HasValue) t.rotation = rotation.Value;
			WakeTree(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = AddRaw(g, c.GetType());
			foreach (Transform ch in src.transform.children)
			{
				GameObject gc = CopyTree(ch.gameObject, map);
				gc.transform.localPosition = ch.localPosition;
				gc.transform.localRotation = ch.localRotation;
				gc.transform.localScale = ch.localScale;
				gc.transform.Reparent(g.transform, false);
			}
			return g;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map, Type stop, int depth = 0)
		{
			for (Type t = from.GetType(); t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool engineField = t.Assembly == typeof(Engine).Assembly;
					if (!engineField && (f.IsDefined(typeof(NonSerializedAttribute)) || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || !Serializable(f.FieldType))) continue;
					f.SetValue(to, Remap(f.GetValue(from), map, engineField, depth));
				}
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Namespace == "UnityEngine")
				|| (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericType && t.Assembly != typeof(object).Assembly);
		}

		static object Remap(object v, Dictionary<object, object> map, bool shallow, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object c) ? c : o;
			if (v is Array a && !shallow)
			{
				Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map, false, depth), i);
				return na;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>) && !shallow)
			{
				IList nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) nl.Add(Remap(x, map, false, depth));
				return nl;
			}
			Type t = v.GetType();
			if (!shallow && t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false) && depth < 10 && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly)
			{
				object n = Activator.CreateInstance(t, true);
				CopyFields(v, n, map, typeof(object), depth + 1);
				return n;
			}
			return v;
		}

		// ---- invokes and coroutines ----
		// As in Unity, a repeat shorter than the frame runs as often as it fell due (0.01 s twice in
		// a 0.02 s frame); what an invoked method schedules waits for a later frame.
		static void RunInvokes()
		{
			List<Invocation> due = invokes.Where(i => i.due <= Time.now + 1e-6).ToList();
			Invocation inv;
			while ((inv = due.Where(i => invokes.Contains(i) && i.due <= Time.now + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				if (inv.rate > 0f) inv.due += inv.rate;
				else invokes.Remove(inv);
				if (!inv.target.destroyed) Call(inv.target, inv.method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.go.Live)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in coroutines.Where(which).ToList()) { co.done = true; coroutines.Remove(co); }
		}

		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.stack.Count == 0) { StopCoroutines(c => c == co); return; }
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { EngineHost.Report(e, co.owner.GetType().Name + " coroutine"); StopCoroutines(c => c == co); return; }
				if (co.done) return;
				if (!moved) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.frameYielded = Time.frameCount;
				// WaitForEndOfFrame and WaitForFixedUpdate are handled like a null yield here and
				// resume in the next frame's coroutine pass, unlike Unity, which resumes them at
				// the end of the same frame and after the next FixedUpdate.
				co.until = y is WaitForSeconds w ? Time.now + w.seconds : double.MinValue;
				co.realUntil = y is WaitForSecondsRealtime r ? Time.realNow + r.seconds : double.MinValue;
				co.waitFor = y as Coroutine;
				return;
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.frameYielded >= Time.frameCount) continue;
				if (co.owner.destroyed || !co.owner.go.Live) { StopCoroutines(c => c == co); continue; }
				if (co.until > Time.now + 1e-6 || co.realUntil > Time.realNow + 1e-6 || (co.waitFor != null && !co.waitFor.done)) continue;
				Step(co);
			}
		}

		// ---- the frame ----
		static bool Runs(Component c) { return c is MonoBehaviour m && m.started && m.enabledField && !m.destroyed && m.go.Live; }

		static void CallAll(string name)
		{
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour m && m.started && Method(c.GetType(), name) != null && Runs(c)) Call(c, name);
		}

		static void RunStarts()
		{
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour m && m.awoken && !m.started && m.enabledField && !m.destroyed && m.go.Live)
				{
					m.started = true;
					if (Call(m, "Start") is IEnumerator e) StartCoroutine(m, e, "Start");
				}
		}

		internal static void Frame()
		{
			// Each frame advances time by exactly the fixed step and runs FixedUpdate once. In
			// Unity, frame time varies, and FixedUpdate can run zero or several times per frame.
			Time.Advance(EngineHost.FixedStep);
			Input.BeginFrame();
			RunInvokes();
			// Coroutines resume here, before Start, FixedUpdate and Update, while Unity resumes a
			// null or WaitForSeconds yield after Update and before LateUpdate.
			RunCoroutines();
			RunStarts();
			CallAll("FixedUpdate");
			Physics.StepTriggers();
			RunStarts();
			CallAll("Update");
			CallAll("LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once per frame here; Unity calls it several times per frame, for layout,
			// for repaint and for each input event.
			CallAll("OnGUI");
			GUI.EndFrame();
			FlushDestroys();
			Input.EndFrame();
			if (pendingLoad != null)
			{
				string scene = pendingLoad;
				pendingLoad = null;
				EngineHost.LoadScene(scene);
			}
		}

		internal static void Quit()
		{
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour m && !m.destroyed && m.go.Live) Call(m, "OnApplicationQuit");
		}
	}
}
