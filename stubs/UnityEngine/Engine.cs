// Stand-in for the engine's player loop: lifecycle messages, Invoke, coroutines, destroys, Instantiate and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static readonly List<GameObject> live = new List<GameObject>();
		internal static int deferring;
		internal static readonly List<Exception> errors = new List<Exception>();

		class Pending { public MonoBehaviour owner; public string method; public float due, rate; }
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static string pendingScene;
		// Times are sums of 0.02 s frames: a due time within this of now is due.
		const float Epsilon = 0.001f;

		internal static IEnumerable<GameObject> Live() { return live.ToArray().Where(g => !g.destroyed); }
		internal static void Register(GameObject go) { live.Add(go); }
		internal static void Unregister(GameObject go) { live.Remove(go); }

		static IEnumerable<Behaviour> Behaviours(GameObject go) { return go.components.OfType<Behaviour>().Where(b => !b.destroyed).ToArray(); }
		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToArray())
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}

		// Awake when an object first becomes active, then OnEnable; OnDisable when it goes inactive or is disabled.
		internal static void Refresh(GameObject root)
		{
			if (deferring > 0 || root.asset || root.destroyed) return;
			foreach (GameObject go in Tree(root).ToArray())
			{
				bool active = go.activeInHierarchy && !go.destroyed;
				foreach (Behaviour b in Behaviours(go))
				{
					if (active && !b.awoken) { b.awoken = true; Call(b, "Awake", false, null); }
					bool on = active && b.enabled && !b.destroyed;
					if (on && !b.enabledCalled) { b.enabledCalled = true; Call(b, "OnEnable", false, null); }
					else if (!on) Disable(b);
				}
				if (!active) coroutines.RemoveAll(c => c.owner.gameObject == go);
			}
		}
		static void Disable(Behaviour b)
		{
			if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable", false, null); }
		}
		// OnDisable, then OnDestroy if it ever woke.
		static void TearDown(Behaviour b)
		{
			Disable(b);
			if (b.awoken) Call(b, "OnDestroy", false, null);
		}

		// ---- messages by name, any visibility ----
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		// The method of that name on the script or its bases; with an argument the one-parameter form is preferred.
		static MethodInfo Find(Type t, string name, bool withArg)
		{
			if (methods.TryGetValue((t, name, withArg), out MethodInfo m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderBy(x => x.GetParameters().Length == (withArg ? 1 : 0) ? 0 : 1).FirstOrDefault();
			return methods[(t, name, withArg)] = m;
		}
		internal static object Call(Component c, string name, bool withArg, object arg)
		{
			MethodInfo m = Find(c.GetType(), name, withArg);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { withArg ? arg : ps[0].HasDefaultValue ? ps[0].DefaultValue : null };
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException ex) { Fail(ex.InnerException); return null; }
			catch (ArgumentException ex) { Fail(ex); return null; }
		}
		// A message that returns an IEnumerator (Start, OnTriggerEnter, ...) runs as a coroutine.
		internal static void Message(Component c, string name, bool withArg, object arg)
		{
			if (Call(c, name, withArg, arg) is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
		}
		internal static void Fail(Exception ex)
		{
			errors.Add(ex);
			Console.WriteLine("Exception: " + ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}
		internal static void Send(GameObject go, string name, bool withArg, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed) Message(b, name, withArg, arg);
		}
		internal static void Broadcast(string name, object arg)
		{
			foreach (GameObject go in Live()) Send(go, name, true, arg);
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour b, string method, float time, float rate)
		{
			invokes.Add(new Pending { owner = b, method = method, due = Time.time + time, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour b, string method)
		{
			invokes.RemoveAll(p => p.owner == (object)b && (method == null || p.method == method));
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			// Starting a coroutine on an inactive object returns an already finished coroutine
			// without any message in this stub, unlike Unity, which logs an error that the
			// coroutine could not be started.
			if (routine == null || !owner.gameObject.activeInHierarchy) { co.done = true; return co; }
			co.stack.Push(routine);
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}
		static void Step(Coroutine co)
		{
			co.waitingOn = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Fail(ex); more = false; co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.waitingOn = y;
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				return;
			}
			co.done = true;
		}
		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.waitingOn;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.time + Epsilon >= co.resumeAt;
			if (w is Coroutine inner) return inner.done;
			if (w is WWW www) return www.isDone;
			return true;
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co, endOfFrame)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- Destroy ----
		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Tree(go).Reverse().ToArray())
				{
					foreach (Behaviour b in Behaviours(g)) TearDown(b);
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
				}
				go.transform.parent?.children.Remove(go.transform);
				live.RemoveAll(g => g.destroyed);
			}
			else if (obj is Component c)
			{
				if (c is Behaviour b) TearDown(b);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
			invokes.RemoveAll(p => p.owner.destroyed);
		}

		// ---- Instantiate: deep copy of a hierarchy, references inside it re-pointed at the copy ----
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			deferring++;
			GameObject copy;
			try
			{
				copy = CopyTree(src, null, map);
				copy.name = src.name + "(Clone)";
				foreach (var pair in map.ToArray())
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
			}
			finally { deferring--; }
			if (pos.HasValue) copy.transform.position = pos.Value;
			if (rot.HasValue) copy.transform.rotation = rot.Value;
			Refresh(copy);
			return (Object)map[original];
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			map[src] = go; map[src.transform] = go.transform;
			go.tag = src.tag; go.layer = src.layer;
			if (!src.activeSelf) go.SetActive(false);
			go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}
		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (Type k = t; k != null && k != typeof(Component) && k != typeof(Object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.DeclaringType != typeof(Behaviour)) yield return f;
		}
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			// Every instance field is copied here, private and non-serialized ones included, and
			// delegates are carried over with targets re-pointed; Unity's Instantiate copies only
			// serialized fields, so other fields in the copy keep their initializer values.
			foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}
		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out object m)) return m;
			if (v is Object || v is string || v.GetType().IsValueType) return v;
			if (v is Array a)
			{
				Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
				return b;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var b = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in list) b.Add(Remap(o, map));
				return b;
			}
			if (v is Delegate d)
			{
				Delegate[] parts = d.GetInvocationList().Select(p => p.Target != null && map.TryGetValue(p.Target, out object t) ? Delegate.CreateDelegate(p.GetType(), t, p.Method) : p).ToArray();
				return Delegate.Combine(parts);
			}
			if ((v.GetType().Attributes & TypeAttributes.Serializable) != 0 && v.GetType().Assembly != typeof(object).Assembly)
			{
				object c = Activator.CreateInstance(v.GetType(), true);
				map[v] = c;
				for (Type k = v.GetType(); k != null && k != typeof(object); k = k.BaseType)
					foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(v), map));
				return c;
			}
			return v;
		}

		// ---- one frame ----
		internal static void Frame()
		{
			Time.Advance();
			foreach (Behaviour b in Live().SelectMany(Behaviours).ToArray())
				if (b.isActiveAndEnabled && !b.started && !b.destroyed) { b.started = true; if (b is MonoBehaviour) Message(b, "Start", false, null); }
			if (Time.timeScale > 0)
			{
				// FixedUpdate and the physics step run exactly once per frame here, unlike Unity,
				// which runs them zero or more times per frame depending on how fixedDeltaTime
				// compares with the frame's time.
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime * Time.timeScale);
			}
			Input.MouseMessages();
			Each("Update");
			foreach (Pending p in invokes.ToArray())
			{
				if (p.due > Time.time + Epsilon || !invokes.Contains(p)) continue;
				if (p.rate < 0) invokes.Remove(p); else p.due += Math.Max(p.rate, 0.0001f);
				if (!p.owner.destroyed) Call(p.owner, p.method, false, null);
			}
			RunCoroutines(false);
			Each("LateUpdate");
			Render();
			GUI.BeginFrame();
			Each("OnGUI");
			RunCoroutines(true);
			// Scheduled destroys happen here at the end of the frame, after LateUpdate and OnGUI,
			// unlike Unity, which destroys after the current Update loop and before rendering.
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.time + Epsilon) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingScene != null) LoadScene();
			Input.EndFrame();
		}
		// Drawing is not rebuilt; each enabled camera's image effects get OnRenderImage(source, destination) as after a render.
		static void Render()
		{
			foreach (Camera cam in Object.FindObjectsOfType<Camera>())
				foreach (MonoBehaviour b in Behaviours(cam.gameObject).OfType<MonoBehaviour>().Where(b => b.started && b.enabled))
				{
					MethodInfo m = b.GetType().GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					try { m?.Invoke(b, new object[] { new RenderTexture(), new RenderTexture() }); }
					catch (TargetInvocationException ex) { Fail(ex.InnerException); }
				}
		}
		static void Each(string message)
		{
			foreach (Behaviour b in Live().SelectMany(Behaviours).ToArray())
				if (b.started && b.isActiveAndEnabled && !b.destroyed && b is MonoBehaviour) Call(b, message, false, null);
		}

		internal static void LoadScene()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.transform.root.gameObject.keep).ToArray()) DestroyNow(go);
			destroys.RemoveAll(d => d.Key.destroyed);
			Application.loadedLevelName = name;
			Application.loadedLevel = Host.sceneNames.IndexOf(name);
			Build(Host.scenes[name]);
		}
		internal static void Build(Action builder)
		{
			var before = new HashSet<GameObject>(live);
			deferring++;
			try { builder(); }
			finally { deferring--; }
			foreach (GameObject go in live.Where(g => !before.Contains(g) && g.transform.parent == null).ToArray()) Refresh(go);
		}

		internal static void Reset()
		{
			// OnDisable and OnDestroy first, as quitting does, so scripts drop what they subscribed to static events.
			foreach (Behaviour b in live.ToArray().SelectMany(Behaviours).ToArray()) TearDown(b);
			foreach (GameObject go in live.ToArray()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			live.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); errors.Clear();
			pendingScene = null;
		}
	}
}
