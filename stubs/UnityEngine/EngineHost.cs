// Stand-in for the Unity player loop: object registry, lifecycle calls, frames on a simulated clock, scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		// ---- the host's API ----
		public static Action<string> SceneBuilder;
		public static bool Loading { get; private set; }
		public static bool QuitRequested;
		public static readonly List<string> Log = new List<string> ();
		public static Vector3 MousePosition;
		// Stand-in extra: other stand-ins clear their own static state here.
		public static event Action AfterReset;

		// ---- registries ----
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>> ();
		static readonly Dictionary<string, List<GameObject>> byTag = new Dictionary<string, List<GameObject>> ();
		static readonly List<MonoBehaviour> updaters = new List<MonoBehaviour> ();
		static List<MonoBehaviour> pendingStart = new List<MonoBehaviour> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry> ();
		internal static readonly List<Spine.Unity.SkeletonAnimation> skeletons = new List<Spine.Unity.SkeletonAnimation> ();
		internal static readonly List<Camera> cameras = new List<Camera> ();
		static List<Object> destroyQueue = new List<Object> ();
		static readonly List<KeyValuePair<double, Object>> delayedDestroy = new List<KeyValuePair<double, Object>> ();
		static readonly List<AsyncOperation> asyncOps = new List<AsyncOperation> ();
		static List<MonoBehaviour> loadPending;
		static string pendingScene;
		static AsyncOperation pendingOp;
		static bool inFrame, endOfFrameStarted, anyDestroyed;
		internal static string activeScene = "";
		static readonly HashSet<string> printedTraces = new HashSet<string> ();

		sealed class InvokeEntry { public MonoBehaviour mb; public string name; public double time; public bool cancelled; }

		// ================= host API =================

		// A new start of the app: every object goes without lifecycle calls, the clock and input restart, prefs reload.
		public static void Reset ()
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.comps) c.destroyed = true;
			}
			objects.Clear (); byName.Clear (); byTag.Clear ();
			updaters.Clear (); pendingStart.Clear (); coroutines.Clear (); invokes.Clear ();
			skeletons.Clear (); cameras.Clear (); destroyQueue.Clear (); delayedDestroy.Clear (); asyncOps.Clear ();
			loadPending = null; pendingScene = null; pendingOp = null;
			Loading = false; inFrame = false; endOfFrameStarted = false; anyDestroyed = false;
			Time.ResetClock ();
			Input.ResetInput ();
			MousePosition = Vector3.zero;
			activeScene = "";
			QuitRequested = false;
			Log.Clear (); printedTraces.Clear ();
			PlayerPrefs.Reload ();
			if (AfterReset != null) AfterReset ();
		}

		// One frame: clock, input, Start, Update, coroutines, Invoke, Spine, LateUpdate, end of frame, Destroy.
		public static void Frame ()
		{
			if (inFrame) throw new InvalidOperationException ("EngineHost.Frame called inside a frame");
			inFrame = true;
			endOfFrameStarted = false;
			try {
				Time.Advance ();
				Input.NextFrame ();
				AdvanceAsync ();
				if (pendingScene != null) DoPendingScene ();
				RunStarts ();
				RunUpdates (false);
				RunCoroutines (false);
				RunInvokes ();
				RunSpine ();
				RunUpdates (true);
				endOfFrameStarted = true;
				RunCoroutines (true);
				ProcessDestroys ();
				if (pendingScene != null) DoPendingScene ();
				Compact ();
			}
			finally { inFrame = false; }
		}

		// Frames until that much simulated time has passed; stops early once Application.Quit was called.
		public static void Run (float seconds)
		{
			int frames = (int)Math.Ceiling (seconds / Time.frameStep - 1e-4);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame ();
		}

		// A prefab asset: never active, no lifecycle calls, not found by Find; Instantiate makes live copies.
		public static GameObject NewPrefab (string name) { return new GameObject (name, true); }

		// The app gains or loses focus (a share sheet opened over it, say): every live script hears OnApplicationFocus.
		public static void ApplicationFocus (bool focus)
		{
			foreach (Object o in FindAll (typeof (MonoBehaviour))) {
				MethodInfo m = o.GetType ().GetMethod ("OnApplicationFocus", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof (bool) }, null);
				if (m == null) continue;
				try { m.Invoke (o, new object[] { focus }); }
				catch (Exception e) { LogException (e); }
			}
		}

		public static void PressKey (string name, int frames = 1) { Input.QueueKey (name, frames); }
		public static void MouseButton (int button, bool down) { Input.QueueMouse (button, down); }

		// ================= logging =================

		internal static void Write (string line)
		{
			Log.Add (line);
			Console.WriteLine (line);
		}

		// As Unity, a script's exception is logged and the frame goes on; its stack goes to stderr the first time.
		static void LogException (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Write (e.GetType ().Name + ": " + e.Message);
			if (printedTraces.Add (e.StackTrace ?? "")) Console.Error.WriteLine (e.ToString ());
		}

		// ================= registry =================

		static void AddTo (Dictionary<string, List<GameObject>> d, string key, GameObject go)
		{
			List<GameObject> l;
			if (!d.TryGetValue (key, out l)) d[key] = l = new List<GameObject> ();
			l.Add (go);
		}
		static void RemoveFrom (Dictionary<string, List<GameObject>> d, string key, GameObject go)
		{
			List<GameObject> l;
			if (!d.TryGetValue (key, out l)) return;
			int i = l.FindIndex (x => ReferenceEquals (x, go));
			if (i >= 0) l.RemoveAt (i);
			if (l.Count == 0) d.Remove (key);
		}

		internal static void Register (GameObject go)
		{
			objects.Add (go);
			AddTo (byName, go.name, go);
			AddTo (byTag, go.tag, go);
		}
		internal static void Rename (GameObject go, string old) { RemoveFrom (byName, old, go); AddTo (byName, go.name, go); }
		internal static void Retag (GameObject go, string old) { RemoveFrom (byTag, old, go); AddTo (byTag, go.tag, go); }
		static void Unregister (GameObject go) { RemoveFrom (byName, go.name, go); RemoveFrom (byTag, go.tag, go); }

		internal static GameObject FindByName (string name)
		{
			if (name == null) return null;
			List<GameObject> l;
			if (name.IndexOf ('/') < 0) {
				if (byName.TryGetValue (name, out l)) foreach (GameObject g in l) if (g.activeCache) return g;
				return null;
			}
			bool rooted = name.StartsWith ("/");
			List<string> parts = new List<string> ();
			foreach (string p in name.Split ('/')) if (p.Length > 0) parts.Add (p);
			if (parts.Count == 0 || !byName.TryGetValue (parts[parts.Count - 1], out l)) return null;
			foreach (GameObject g in l) {
				if (!g.activeCache) continue;
				Transform t = g.tr.parentT;
				bool ok = true;
				for (int i = parts.Count - 2; i >= 0 && ok; i--) {
					if (t == null || t.go.name != parts[i]) ok = false; else t = t.parentT;
				}
				if (ok && rooted && t != null) ok = false;
				if (ok) return g;
			}
			return null;
		}

		/// <summary>
		/// A tag that no object carries, or a null tag, yields nothing here, while Unity's tag
		/// searches throw for a tag that is not defined.
		/// </summary>
		internal static IEnumerable<GameObject> Tagged (string tag)
		{
			List<GameObject> l;
			if (tag == null || !byTag.TryGetValue (tag, out l)) yield break;
			foreach (GameObject g in l.ToArray ()) if (g.activeCache) yield return g;
		}

		// Active in its hierarchy, or inside a prefab asset with every activeSelf on the way up set.
		internal static bool ActiveForSearch (GameObject go)
		{
			if (go.activeCache) return true;
			for (Transform t = go.tr; t != null; t = t.parentT) {
				if (!t.go.activeSelfFlag) return false;
				if (t.parentT == null) return t.go.isPrefab;
			}
			return false;
		}

		internal static IEnumerable<Object> FindAll (Type type)
		{
			foreach (GameObject g in objects.ToArray ()) {
				if (g.destroyed || !g.activeCache) continue;
				foreach (Component c in g.comps.ToArray ()) if (type.IsInstanceOfType (c) && !c.destroyed) yield return c;
			}
		}

		internal static object FindInChildren (GameObject go, Type type)
		{
			if (!ActiveForSearch (go)) return null;
			foreach (Component c in go.comps) if (type.IsInstanceOfType (c)) return c;
			foreach (Transform t in go.tr.children) {
				object r = FindInChildren (t.go, type);
				if (r != null) return r;
			}
			return null;
		}

		internal static void CollectInChildren (GameObject go, Action<Component> add)
		{
			if (!ActiveForSearch (go)) return;
			foreach (Component c in go.comps) add (c);
			foreach (Transform t in go.tr.children) CollectInChildren (t.go, add);
		}

		// ================= missing art =================

		static readonly Dictionary<Type, bool> autoAdd = new Dictionary<Type, bool> ();
		static readonly Type[] notAutoAdded = { typeof (Component), typeof (Behaviour), typeof (MonoBehaviour), typeof (Transform), typeof (Renderer) };

		// Engine components (Stubs assembly, concrete) are added blank when asked for and missing; game classes never.
		internal static bool AutoAdds (Type t)
		{
			bool r;
			if (autoAdd.TryGetValue (t, out r)) return r;
			r = t.Assembly == typeof (Object).Assembly && typeof (Component).IsAssignableFrom (t) && !t.IsAbstract
				&& !t.IsInterface && !t.ContainsGenericParameters && Array.IndexOf (notAutoAdded, t) < 0;
			autoAdd[t] = r;
			return r;
		}

		// ================= components and lifecycle =================

		internal sealed class BehaviourType
		{
			public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy;
			public bool HasFrameCalls;
			static readonly Dictionary<Type, BehaviourType> cache = new Dictionary<Type, BehaviourType> ();
			public static BehaviourType Get (Type t)
			{
				BehaviourType b;
				if (cache.TryGetValue (t, out b)) return b;
				b = new BehaviourType ();
				b.Awake = Find (t, "Awake"); b.OnEnable = Find (t, "OnEnable"); b.Start = Find (t, "Start");
				b.Update = Find (t, "Update"); b.LateUpdate = Find (t, "LateUpdate");
				b.OnDisable = Find (t, "OnDisable"); b.OnDestroy = Find (t, "OnDestroy");
				b.HasFrameCalls = b.Update != null || b.LateUpdate != null;
				cache[t] = b;
				return b;
			}
			static MethodInfo Find (Type t, string name) { return FindMethod (t, name, typeof (MonoBehaviour)); }
		}

		// A method of that name without parameters, any access, declared on t or a base below stop.
		static MethodInfo FindMethod (Type t, string name, Type stop)
		{
			for (Type k = t; k != null && k != stop; k = k.BaseType) {
				MethodInfo m = k.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}

		internal static Component AddComponent (GameObject go, Type type)
		{
			if (!typeof (Component).IsAssignableFrom (type)) throw new ArgumentException ("AddComponent: " + type + " is not a Component");
			if (typeof (Transform).IsAssignableFrom (type)) {
				if (type == typeof (RectTransform) && !(go.tr is RectTransform)) UpgradeToRect (go);
				return go.tr;
			}
			if (type.IsAbstract) { Debug.LogError ("AddComponent: cannot add abstract " + type.Name); return null; }
			Component c = (Component)Activator.CreateInstance (type, true);
			Attach (go, c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) {
				if (Loading) loadPending.Add (mb);
				else if (go.activeCache) Activate (mb);
			}
			return c;
		}

		static void Attach (GameObject go, Component c)
		{
			c.go = go;
			go.comps.Add (c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) mb.info = BehaviourType.Get (c.GetType ());
			c.OnAttached ();
		}

		static void UpgradeToRect (GameObject go)
		{
			Transform old = go.tr;
			RectTransform r = new RectTransform ();
			r.go = go; r.lp = old.lp; r.lr = old.lr; r.ls = old.ls; r.parentT = old.parentT;
			r.children.AddRange (old.children);
			foreach (Transform c in r.children) c.parentT = r;
			if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf (old)] = r;
			go.comps[go.comps.IndexOf (old)] = r;
			go.tr = r;
			old.destroyed = true;
		}

		static void CallMessage (MonoBehaviour mb, MethodInfo m)
		{
			if (m == null) return;
			try {
				object r = m.Invoke (mb, null);
				IEnumerator e = r as IEnumerator;
				if (e != null && !mb.destroyed) mb.StartCoroutine (e);
			}
			catch (Exception e) { LogException (e); }
		}

		// Awake (once) and OnEnable for a behaviour whose object is active; during loading Awake waits for the builder.
		static void Activate (MonoBehaviour mb)
		{
			if (!mb.awoken) {
				if (Loading) { loadPending.Add (mb); return; }
				mb.awoken = true;
				ListForFrames (mb);
				CallMessage (mb, mb.info.Awake);
				if (mb.destroyed || !mb.go.activeCache) return;
			}
			if (mb.enabledFlag && !mb.enabledCalled) {
				mb.enabledCalled = true;
				CallMessage (mb, mb.info.OnEnable);
			}
		}

		static void Deactivate (MonoBehaviour mb)
		{
			if (!mb.enabledCalled) return;
			mb.enabledCalled = false;
			CallMessage (mb, mb.info.OnDisable);
		}

		static Action Bind (MonoBehaviour mb, MethodInfo m)
		{
			if (m == null) return null;
			if (m.ReturnType == typeof (void)) return (Action)Delegate.CreateDelegate (typeof (Action), mb, m);
			return () => m.Invoke (mb, null);
		}

		static void ListForFrames (MonoBehaviour mb)
		{
			if (mb.listed) return;
			mb.listed = true;
			pendingStart.Add (mb);
			if (mb.info.HasFrameCalls) {
				mb.updateCall = Bind (mb, mb.info.Update);
				mb.lateUpdateCall = Bind (mb, mb.info.LateUpdate);
				updaters.Add (mb);
			}
		}

		internal static void EnabledChanged (MonoBehaviour mb)
		{
			if (!mb.awoken || mb.go == null || !mb.go.activeCache) return;
			if (mb.enabledFlag) Activate (mb); else Deactivate (mb);
		}

		// Recomputes activeInHierarchy below go and sends Awake/OnEnable or OnDisable (stopping coroutines) to what changed.
		internal static void RefreshActive (GameObject go)
		{
			if (go.destroyed) return;
			Transform p = go.tr.parentT;
			bool parentActive = p == null ? !go.isPrefab : p.go.activeCache;
			List<GameObject> changed = null;
			CollectChanges (go, parentActive, ref changed);
			if (changed == null) return;
			bool nowActive = changed[0].activeCache;
			foreach (GameObject g in changed) {
				foreach (Component c in g.comps.ToArray ()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					if (nowActive) { if (g.activeCache) Activate (mb); }
					else if (!g.activeCache) { Deactivate (mb); StopCoroutinesOf (mb); }
				}
			}
		}

		static void CollectChanges (GameObject g, bool parentActive, ref List<GameObject> changed)
		{
			bool a = parentActive && g.activeSelfFlag && !g.destroyed;
			if (a == g.activeCache) return;
			g.activeCache = a;
			if (changed == null) changed = new List<GameObject> ();
			changed.Add (g);
			foreach (Transform t in g.tr.children) CollectChanges (t.go, a, ref changed);
		}

		// Invoke's target: a method of that name without parameters, any access, looked up once per type.
		static void CallByName (MonoBehaviour mb, string methodName)
		{
			string key = mb.GetType ().FullName + "." + methodName;
			MethodInfo m;
			if (!namedCache.TryGetValue (key, out m)) {
				m = FindMethod (mb.GetType (), methodName, null);
				namedCache[key] = m;
			}
			if (m == null) { Debug.LogError ("Trying to Invoke method: " + mb.GetType ().Name + "." + methodName + " couldn't be called."); return; }
			try { m.Invoke (mb, null); }
			catch (Exception e) { LogException (e); }
		}
		static readonly Dictionary<string, MethodInfo> namedCache = new Dictionary<string, MethodInfo> ();

		// ================= frame phases =================

		static void RunStarts ()
		{
			if (pendingStart.Count == 0) return;
			List<MonoBehaviour> list = pendingStart;
			pendingStart = new List<MonoBehaviour> ();
			foreach (MonoBehaviour mb in list) {
				if (mb.destroyed || mb.started) continue;
				if (mb.enabledFlag && mb.go.activeCache) {
					mb.started = true;
					CallMessage (mb, mb.info.Start);
				}
				else pendingStart.Add (mb);
			}
		}

		static void RunUpdates (bool late)
		{
			int n = updaters.Count;
			for (int i = 0; i < n; i++) {
				MonoBehaviour mb = updaters[i];
				if (mb.destroyed || !mb.started || !mb.enabledFlag || !mb.go.activeCache) continue;
				Action a = late ? mb.lateUpdateCall : mb.updateCall;
				if (a == null) continue;
				try { a (); }
				catch (Exception e) { LogException (e); }
			}
		}

		static void RunInvokes ()
		{
			int n = invokes.Count;
			for (int i = 0; i < n; i++) {
				InvokeEntry e = invokes[i];
				if (e.cancelled) continue;
				if (e.mb.destroyed) { e.cancelled = true; continue; }
				if (Time.timeD + 1e-6 < e.time) continue;
				e.cancelled = true;
				CallByName (e.mb, e.name);
			}
		}

		/// <summary>
		/// spine-unity advances each skeleton in that component's own Update with Time.deltaTime,
		/// so it interleaves with other scripts' Updates. Here all skeletons advance together after
		/// every Update, resumed coroutine and Invoke, and before any LateUpdate.
		/// </summary>
		static void RunSpine ()
		{
			float dt = Time.deltaTime;
			int n = skeletons.Count;
			for (int i = 0; i < n; i++) {
				Spine.Unity.SkeletonAnimation sa = skeletons[i];
				if (sa.destroyed || !sa.enabledFlag || !sa.go.activeCache || sa.state == null) continue;
				try { sa.state.Update (dt); }
				catch (Exception e) { LogException (e); }
			}
		}

		/// <summary>
		/// Async scene loads always take four frames here. Progress reads 0.3, 0.6 and 0.9, then
		/// stays at 0.9 as the scene is queued on the fourth frame. That scene is built later in
		/// the same Frame, and only then are isDone true and progress 1. In Unity the wait depends
		/// on the real load.
		/// </summary>
		static void AdvanceAsync ()
		{
			for (int i = asyncOps.Count - 1; i >= 0; i--) {
				AsyncOperation op = asyncOps[i];
				op.framesRun++;
				op.progressValue = Math.Min (0.9f, 0.3f * op.framesRun);
				if (op.framesRun >= 4) {
					asyncOps.RemoveAt (i);
					pendingScene = op.sceneName;
					pendingOp = op;
				}
			}
		}

		internal static void QueueDestroy (Object obj, float t)
		{
			if (t <= 0f) destroyQueue.Add (obj);
			else delayedDestroy.Add (new KeyValuePair<double, Object> (Time.timeD + t, obj));
		}

		static void ProcessDestroys ()
		{
			if (delayedDestroy.Count > 0) {
				double now = Time.timeD + 1e-6;
				for (int i = 0; i < delayedDestroy.Count; i++)
					if (delayedDestroy[i].Key <= now) { destroyQueue.Add (delayedDestroy[i].Value); delayedDestroy.RemoveAt (i); i--; }
			}
			for (int guard = 0; destroyQueue.Count > 0 && guard < 100; guard++) {
				List<Object> q = destroyQueue;
				destroyQueue = new List<Object> ();
				foreach (Object o in q) DestroyNow (o);
			}
		}

		internal static void DestroyNow (Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject) DestroyGameObject ((GameObject)o);
			else if (o is Transform) Debug.LogError ("Destroying the transform component of a GameObject is not allowed.");
			else if (o is Component) DestroyComponent ((Component)o);
			else o.destroyed = true;
		}

		static void CollectSubtree (GameObject g, List<GameObject> list)
		{
			list.Add (g);
			foreach (Transform t in g.tr.children) CollectSubtree (t.go, list);
		}

		static void DestroyGameObject (GameObject go)
		{
			List<GameObject> list = new List<GameObject> ();
			CollectSubtree (go, list);
			List<GameObject> wasActive = new List<GameObject> ();
			foreach (GameObject g in list) if (g.activeCache) { g.activeCache = false; wasActive.Add (g); }
			foreach (GameObject g in wasActive)
				foreach (Component c in g.comps.ToArray ())
					if (c is MonoBehaviour && !c.destroyed) Deactivate ((MonoBehaviour)c);
			foreach (GameObject g in list)
				foreach (Component c in g.comps.ToArray ()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken && !mb.destroyed) { mb.awoken = false; CallMessage (mb, mb.info.OnDestroy); }
				}
			if (go.tr.parentT != null) { go.tr.parentT.children.Remove (go.tr); go.tr.parentT = null; }
			list.Clear ();
			CollectSubtree (go, list);
			foreach (GameObject g in list) {
				g.destroyed = true;
				g.activeCache = false;
				foreach (Component c in g.comps) {
					c.destroyed = true;
					if (c is MonoBehaviour) StopCoroutinesOf ((MonoBehaviour)c);
				}
				Unregister (g);
			}
			anyDestroyed = true;
		}

		static void DestroyComponent (Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) {
				Deactivate (mb);
				if (mb.awoken) { mb.awoken = false; CallMessage (mb, mb.info.OnDestroy); }
				StopCoroutinesOf (mb);
			}
			if (c.go != null) c.go.comps.Remove (c);
			c.destroyed = true;
			anyDestroyed = true;
		}

		static void Compact ()
		{
			coroutines.RemoveAll (c => c.done);
			invokes.RemoveAll (e => e.cancelled || e.mb.destroyed);
			if (!anyDestroyed) return;
			anyDestroyed = false;
			objects.RemoveAll (g => g.destroyed);
			updaters.RemoveAll (m => m.destroyed);
			skeletons.RemoveAll (s => s.destroyed);
			cameras.RemoveAll (c => c.destroyed);
		}

		// ================= coroutines =================

		internal static Coroutine StartCoroutine (MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine co = new Coroutine ();
			co.owner = mb;
			co.routine = routine;
			co.stack.Push (routine);
			if (mb.ownCoroutines == null) mb.ownCoroutines = new List<Coroutine> ();
			mb.ownCoroutines.Add (co);
			coroutines.Add (co);
			Step (co);
			return co;
		}

		static void StopCoroutinesOf (MonoBehaviour mb)
		{
			if (mb.ownCoroutines == null) return;
			foreach (Coroutine c in mb.ownCoroutines) c.done = true;
			mb.ownCoroutines.Clear ();
		}

		static void Step (Coroutine co)
		{
			while (!co.done) {
				IEnumerator top = co.stack.Peek ();
				bool moved;
				try { moved = top.MoveNext (); }
				catch (Exception e) { LogException (e); co.done = true; break; }
				if (co.done) break;
				if (!moved) {
					co.stack.Pop ();
					if (co.stack.Count == 0) { co.done = true; break; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator && !(y is CustomYieldInstruction)) { co.stack.Push ((IEnumerator)y); continue; }
				SetWait (co, y);
				return;
			}
			if (co.owner.ownCoroutines != null) co.owner.ownCoroutines.Remove (co);
		}

		static void SetWait (Coroutine co, object y)
		{
			co.waitOn = y;
			co.endOfFrame = false;
			co.readyFrame = Time.frameCount + 1;
			WaitForSeconds ws = y as WaitForSeconds;
			if (ws != null) co.resumeTime = Time.timeD + ws.seconds;
			else if (y is WaitForSecondsRealtime) { _ = ((WaitForSecondsRealtime)y).keepWaiting; }
			else if (y is WaitForEndOfFrame) {
				co.endOfFrame = true;
				co.readyFrame = inFrame && !endOfFrameStarted ? Time.frameCount : Time.frameCount + 1;
			}
		}

		static bool Ready (Coroutine co)
		{
			if (Time.frameCount < co.readyFrame) return false;
			object y = co.waitOn;
			if (y == null) return true;
			if (y is WaitForSeconds) return Time.timeD + 1e-6 >= co.resumeTime;
			CustomYieldInstruction cy = y as CustomYieldInstruction;
			if (cy != null) return !cy.keepWaiting;
			Coroutine other = y as Coroutine;
			if (other != null) return other.done;
			AsyncOperation op = y as AsyncOperation;
			if (op != null) return op.isDone;
			// Anything else, WaitForFixedUpdate included, resumes at the next frame's ordinary
			// coroutine point. Unity resumes a WaitForFixedUpdate after the physics step, and this
			// loop has no fixed step.
			return true;
		}

		static void RunCoroutines (bool endOfFrame)
		{
			int n = coroutines.Count;
			for (int i = 0; i < n; i++) {
				Coroutine co = coroutines[i];
				if (co.done || co.endOfFrame != endOfFrame) continue;
				if (co.owner.destroyed || !co.owner.go.activeCache) { co.done = true; continue; }
				bool ready;
				try { ready = Ready (co); }
				catch (Exception e) { LogException (e); co.done = true; continue; }
				if (ready) Step (co);
			}
		}

		// ================= invoke =================

		internal static void AddInvoke (MonoBehaviour mb, string name, float time)
		{
			invokes.Add (new InvokeEntry { mb = mb, name = name, time = Time.timeD + time });
		}
		internal static void CancelInvoke (MonoBehaviour mb, string name)
		{
			foreach (InvokeEntry e in invokes) if (e.mb == (object)mb && e.name == name) e.cancelled = true;
		}

		// ================= scenes =================

		// LoadScene takes effect at the end of the current frame (or at the start of the next Frame if called between frames).
		internal static void RequestScene (string name, AsyncOperation op)
		{
			if (op != null) { op.sceneName = name; asyncOps.Add (op); return; }
			pendingScene = name;
			pendingOp = null;
		}

		static void DoPendingScene ()
		{
			string name = pendingScene;
			AsyncOperation op = pendingOp;
			pendingScene = null; pendingOp = null;
			LoadSceneNow (name);
			if (op != null) { op.doneFlag = true; op.progressValue = 1f; }
		}

		// The live root objects of the scene (prefab assets are not in it).
		internal static List<GameObject> SceneRoots ()
		{
			List<GameObject> roots = new List<GameObject> ();
			foreach (GameObject g in objects)
				if (!g.destroyed && g.tr.parentT == null && !g.isPrefab) roots.Add (g);
			return roots;
		}

		static void LoadSceneNow (string name)
		{
			foreach (GameObject g in SceneRoots ()) if (!g.destroyed) DestroyGameObject (g);
			Compact ();
			activeScene = name;
			Loading = true;
			loadPending = new List<MonoBehaviour> ();
			try {
				if (SceneBuilder != null) SceneBuilder (name);
				else Debug.LogWarning ("EngineHost: no SceneBuilder for scene " + name);
			}
			catch (Exception e) { LogException (e); }
			finally { Loading = false; }
			List<MonoBehaviour> pend = loadPending;
			loadPending = null;
			foreach (MonoBehaviour mb in pend)
				if (!mb.destroyed && !mb.awoken && mb.go.activeCache) Activate (mb);
		}

		// ================= Instantiate =================

		// Under a parent the copy keeps the original's local position; given a position and rotation it goes there.
		internal static Object Clone (Object original, Transform parent, bool placed, Vector3 pos, Quaternion rot)
		{
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (src == null && original is Component) src = ((Component)original).go;
			// Unity's Instantiate also copies other Objects, such as ScriptableObjects, but here
			// anything that is neither a GameObject nor a component throws.
			if (src == null) throw new ArgumentException ("Instantiate: only GameObjects and components are copied here.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree (src, map);
			root.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map) {
				Component sc = kv.Key as Component;
				if (sc != null) CopyFields (sc, (Component)kv.Value, map);
			}
			Transform rt = root.tr, st = src.tr;
			if (parent != null) { rt.parentT = parent; parent.children.Add (rt); }
			else if (!placed) { rt.lp = st.position; rt.lr = st.rotation; }
			if (placed) { rt.position = pos; rt.rotation = rot; }
			RefreshActive (root);
			Object result;
			return map.TryGetValue (original, out result) ? result : root;
		}

		static GameObject CloneTree (GameObject src, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (src.name, false);
			if (src.tr is RectTransform) UpgradeToRect (g);
			g.activeCache = false;
			g.activeSelfFlag = src.activeSelfFlag;
			g.tag = src.tag;
			map[src] = g;
			map[src.tr] = g.tr;
			g.tr.lp = src.tr.lp; g.tr.lr = src.tr.lr; g.tr.ls = src.tr.ls;
			foreach (Component c in src.comps) {
				if (c is Transform) continue;
				Component nc = (Component)Activator.CreateInstance (c.GetType (), true);
				Attach (g, nc);
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)nc).enabledFlag = b.enabledFlag;
				map[c] = nc;
			}
			foreach (Transform t in src.tr.children) {
				GameObject cg = CloneTree (t.go, map);
				cg.tr.parentT = g.tr;
				g.tr.children.Add (cg.tr);
			}
			return g;
		}

		// ---- field copying (Unity's serialization rule for game classes; all state for engine components) ----

		static readonly Dictionary<Type, FieldInfo[]> copyPlans = new Dictionary<Type, FieldInfo[]> ();
		static readonly Assembly stubs = typeof (Object).Assembly;

		static FieldInfo[] CopyPlan (Type type)
		{
			FieldInfo[] plan;
			if (copyPlans.TryGetValue (type, out plan)) return plan;
			List<FieldInfo> list = new List<FieldInfo> ();
			for (Type t = type; t != null && t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component)
				&& t != typeof (Transform) && t != typeof (Object) && t != typeof (object); t = t.BaseType) {
				bool stub = t.Assembly == stubs;
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (Copied (f, stub) && (stub || Serializable (f.FieldType, true))) list.Add (f);
				}
			}
			plan = list.ToArray ();
			copyPlans[type] = plan;
			return plan;
		}

		// Not readonly, const or [NonSerialized]; unless all fields count, also public or [SerializeField] (Unity's rule).
		static bool Copied (FieldInfo f, bool all)
		{
			if (f.IsInitOnly || f.IsLiteral || f.IsDefined (typeof (NonSerializedAttribute), false)) return false;
			return all || f.IsPublic || f.IsDefined (typeof (SerializeField), false);
		}

		static bool Serializable (Type t, bool allowCollection)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof (string)) return true;
			if (typeof (Object).IsAssignableFrom (t)) return true;
			if (t.IsArray) return allowCollection && t.GetArrayRank () == 1 && Serializable (t.GetElementType (), false);
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>)) return allowCollection && Serializable (t.GetGenericArguments ()[0], false);
			if (t.IsValueType) return t.Assembly == stubs || t.IsDefined (typeof (SerializableAttribute), false);
			if (typeof (Events.UnityEventBase).IsAssignableFrom (t)) return true;
			if (t.IsAbstract || t.IsInterface || typeof (Delegate).IsAssignableFrom (t)) return false;
			return t.IsDefined (typeof (SerializableAttribute), false) && t.Assembly != typeof (object).Assembly;
		}

		static void CopyFields (object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in CopyPlan (src.GetType ()))
				f.SetValue (dst, CopyValue (f.GetValue (src), map, 0));
		}

		static object CopyValue (object v, Dictionary<Object, Object> map, int depth)
		{
			// A null field stays null in the copy, while Unity's serializer fills a null field of
			// a [Serializable] class type with a new instance.
			if (v == null) return null;
			Object o = v as Object;
			if (o != null) { Object r; return map.TryGetValue (o, out r) ? r : o; }
			Type t = v.GetType ();
			if (t.IsValueType || v is string) return v;
			// A UnityEvent field comes out as a new empty event, so listeners set on the original
			// are lost. Unity's copy keeps the persistent listeners serialized with the original.
			if (v is Events.UnityEventBase) return Activator.CreateInstance (t, true);
			Array a = v as Array;
			if (a != null) {
				Array na = (Array)a.Clone ();
				if (!t.GetElementType ().IsValueType)
					for (int i = 0; i < na.Length; i++) na.SetValue (CopyValue (a.GetValue (i), map, depth + 1), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>)) {
				IList nl = (IList)Activator.CreateInstance (t);
				foreach (object e in (IList)v) nl.Add (CopyValue (e, map, depth + 1));
				return nl;
			}
			if (depth < 7 && t.Assembly != stubs && t.IsDefined (typeof (SerializableAttribute), false) && !(v is Delegate)) {
				object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject (t);
				ConstructorInfo ci = t.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (ci != null) n = ci.Invoke (null);
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (Copied (f, false))
						f.SetValue (n, CopyValue (f.GetValue (v), map, depth + 1));
				return n;
			}
			return v;
		}
	}
}
