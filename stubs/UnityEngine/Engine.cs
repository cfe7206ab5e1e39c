// Stand-in for the Unity player loop: objects, frames, messages, coroutines, invokes, scenes and scene-file placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Inv> invokes = new List<Inv>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
		static readonly Dictionary<Tuple<Type, string, Type>, MethodInfo> methods = new Dictionary<Tuple<Type, string, Type>, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly Assembly stubs = typeof(Object).Assembly;
		static int created;
		static string pendingLoad;
		internal static bool building;
		internal static string dataPath = Env("GAME_DATA", "./data"), resourcesPath = Env("GAME_RESOURCES", "./Resources");
		internal static string sceneName = "";
		internal static int sceneIndex;

		class Inv { public MonoBehaviour mb; public string method; public double due; public float rate; public bool gone; }

		public static event Action OnReset, EarlyUpdate, TweenUpdate;
		// Exceptions thrown by the game's messages, coroutines and invokes; logged and skipped, as Unity does.
		public static readonly List<Exception> Errors = new List<Exception>();

		static string Env(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}

		public static void Reset(string dataPath, string resourcesPath)
		{
			Engine.dataPath = string.IsNullOrEmpty(dataPath) ? Env("GAME_DATA", "./data") : dataPath;
			Engine.resourcesPath = string.IsNullOrEmpty(resourcesPath) ? Env("GAME_RESOURCES", "./Resources") : resourcesPath;
			Directory.CreateDirectory(Engine.dataPath);
			building = false;
			pendingLoad = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.dead && g.tr.parentT == null) DestroyNow(g);
			foreach (GameObject g in objects.ToArray())  // made by OnDestroy handlers just now
			{
				g.dead = true;
				foreach (Component c in g.components) c.dead = true;
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			Errors.Clear();
			sceneName = "";
			sceneIndex = 0;
			Time.Clear();
			Input.Clear();
			Screen.Clear();
			PlayerPrefs.Clear();
			Resources.Clear();
			if (OnReset != null) OnReset();
		}

		public static void RegisterScene(string name, int buildIndex, Action build)
		{
			scenes[name] = new KeyValuePair<int, Action>(buildIndex, build);
		}

		internal static void LoadLevel(string name)
		{
			// An unregistered name only writes a line and the current scene stays; Unity logs an
			// error that the level could not be loaded.
			if (scenes.ContainsKey(name)) pendingLoad = name;
			else Console.WriteLine("Scene '" + name + "' is not in this build yet.");
		}
		internal static void LoadLevel(int index)
		{
			foreach (var s in scenes) if (s.Value.Key == index) { pendingLoad = s.Key; return; }
			Console.WriteLine("Scene '" + index + "' is not in this build yet.");
		}

		public static void Run(float seconds)
		{
			// Each second of game time is 60 Steps, so Run(0.5f) makes 30 frames and a span under
			// about 1/120 s makes none; in Unity the number of frames in a span follows the real
			// frame rate.
			int n = (int)Math.Round(seconds * 60.0);
			for (int i = 0; i < n; i++) Step();
		}

		public static void Step()
		{
			Input.BeginFrame();
			Raise(EarlyUpdate);
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Behaviours())
					if (!mb.started && !mb.dead && mb.awoken && mb.enabledField && mb.go.activeInHierarchy)
					{
						mb.started = any = true;
						Message(mb, "Start", null, false);
					}
				if (!any) break;
			}
			// Only Update and LateUpdate go out each frame, after Start has gone to newly ready
			// behaviours in up to ten passes; FixedUpdate, OnGUI and the physics and collision
			// messages that Unity sends never run here.
			Each("Update");
			RunCoroutines(false);
			RunInvokes();
			Raise(TweenUpdate);
			Each("LateUpdate");
			RunCoroutines(true);
			List<KeyValuePair<Object, double>> due = doomed.FindAll(d => d.Value <= Time.now + 1e-6);
			doomed.RemoveAll(d => d.Value <= Time.now + 1e-6);
			foreach (var d in due) if (!d.Key.dead) DestroyNow(d.Key);
			if (pendingLoad != null) DoLoad();
			Time.Advance();
			objects.RemoveAll(g => g.dead);
		}

		static void Raise(Action handlers)
		{
			if (handlers == null) return;
			foreach (Action a in handlers.GetInvocationList())
				try { a(); } catch (Exception e) { LogException(e); }
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && !mb.dead && mb.enabledField && mb.go.activeInHierarchy) Message(mb, message, null, false);
		}

		static List<MonoBehaviour> Behaviours()
		{
			var l = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (!g.dead) foreach (Component c in g.components) if (c is MonoBehaviour) l.Add((MonoBehaviour)c);
			return l;
		}

		public static void SendApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.dead && mb.awoken && mb.go.activeInHierarchy) Message(mb, "OnApplicationPause", paused, true);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.dead && mb.awoken) Message(mb, "OnApplicationQuit", null, false);
		}

		public static IEnumerable<GameObject> Roots()
		{
			foreach (GameObject g in Live()) if (g.tr.parentT == null) yield return g;
		}

		public static GameObject FindPath(string path)
		{
			int i = path.IndexOf('/');
			string first = i < 0 ? path : path.Substring(0, i);
			foreach (GameObject g in Roots())
			{
				if (g.name != first) continue;
				if (i < 0) return g;
				Transform t = g.tr.FindPath(path.Substring(i + 1), false);
				if (t != null) return t.go;
			}
			return null;
		}

		// An object kept outside the scene, as a prefab asset: inactive, not in Roots; Instantiate copies are active.
		public static GameObject Prefab(string name)
		{
			return new GameObject(name) { prefab = true, activeField = false };
		}

		internal static void Add(GameObject g)
		{
			g.created = ++created;
			objects.Add(g);
		}

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject g in objects.ToArray()) if (!g.dead && !g.InPrefab) yield return g;
		}

		internal static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject g in Live())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) yield return g;
				foreach (Component c in g.components.ToArray()) if (!c.dead && type.IsInstanceOfType(c)) yield return c;
			}
		}

		internal static Type TypeByName(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
				foreach (Type x in all)
					if (x != null && x.Name == name && typeof(Component).IsAssignableFrom(x)) { t = x; break; }
				if (t != null) break;
			}
			return types[name] = t;
		}

		// ---- activation and messages ----

		internal static void ChangeActive(GameObject g, Action change)
		{
			List<GameObject> sub = g.Subtree();
			var was = new bool[sub.Count];
			for (int i = 0; i < sub.Count; i++) was[i] = sub[i].activeInHierarchy;
			change();
			for (int i = 0; i < sub.Count; i++)
			{
				bool now = sub[i].activeInHierarchy;
				if (now && !was[i]) Activate(sub[i]);
				else if (!now && was[i]) Deactivate(sub[i]);
			}
		}

		internal static void ActivateTree(GameObject root)
		{
			foreach (GameObject g in root.Subtree()) if (g.activeInHierarchy) Activate(g);
		}

		static void Activate(GameObject g)
		{
			foreach (Component c in g.components.ToArray()) if (g.activeInHierarchy) Awaken(c);
		}

		internal static void Awaken(Component c)
		{
			if (building || c.dead) return;
			if (!c.awoken) { c.awoken = true; Message(c, "Awake", null, false); }
			var b = c as Behaviour;
			if (b != null && b.enabledField && !b.onState && !c.dead && c.go.activeInHierarchy)
			{
				b.onState = true;
				Message(c, "OnEnable", null, false);
			}
		}

		static void Deactivate(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				var b = c as Behaviour;
				if (b != null && b.onState) { b.onState = false; Message(c, "OnDisable", null, false); }
				if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, x => true);
			}
		}

		internal static MethodInfo FindMethod(Type type, string name, object arg)
		{
			var key = Tuple.Create(type, name, arg == null ? null : arg.GetType());
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			MethodInfo none = null, one = null;
			object converted;
			for (Type t = type; t != null && (none == null || one == null); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethod) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 && none == null) none = m;
					else if (ps.Length == 1 && one == null && (arg == null || Convert(arg, ps[0].ParameterType, out converted))) one = m;
				}
			found = arg != null ? one ?? none : none ?? one;
			return methods[key] = found;
		}

		static bool Convert(object arg, Type to, out object result)
		{
			result = arg;
			if (to.IsInstanceOfType(arg)) return true;
			try
			{
				if (arg is string && to.IsEnum) result = Enum.Parse(to, (string)arg, true);
				else if (arg is IConvertible && (to.IsPrimitive || to == typeof(string)))
					result = System.Convert.ChangeType(arg, to, System.Globalization.CultureInfo.InvariantCulture);
				else return false;
				return true;
			}
			catch (Exception) { return false; }
		}

		// Calls the message on the component; true when it has the method.
		internal static bool Message(Component c, string name, object arg, bool withArg)
		{
			MethodInfo m = FindMethod(c.GetType(), name, withArg ? arg : null);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				object v = null;
				if (withArg && arg != null) Convert(arg, ps[0].ParameterType, out v);
				else if (ps[0].ParameterType.IsValueType) v = Activator.CreateInstance(ps[0].ParameterType);
				args = new[] { v };
			}
			object r = Call(c, m, args);
			if (r is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)r, name);
			return true;
		}

		static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return null;
		}

		internal static void LogException(Exception e)
		{
			Errors.Add(e);
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + where);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator it, string method)
		{
			if (it == null) return null;
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = mb, it = it, method = method };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (c.done) return;
			bool more;
			try { more = c.it.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (c.done) return;
			if (!more) { Finish(c); return; }
			object y = c.it.Current;
			c.frame = Time.frameCount;
			c.wait = 0;
			if (y is WaitForSeconds) { c.wait = 1; c.until = Time.now + ((WaitForSeconds)y).seconds; }
			else if (y is WaitForEndOfFrame) c.wait = 2;
			else
			{
				// Any other yielded value, an AsyncOperation included, resumes on the next frame,
				// since wait stays 0; Unity holds a coroutine on an AsyncOperation until its load
				// completes.
				Coroutine sub = y is IEnumerator ? StartCoroutine(c.owner, (IEnumerator)y, null) : y as Coroutine;
				if (sub != null && !sub.done) { c.wait = 3; sub.waiters.Add(c); }
			}
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
			foreach (Coroutine w in c.waiters) if (!w.done && w.wait == 3) Advance(w);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				bool due = endOfFrame ? c.wait == 2
					: c.frame < Time.frameCount && (c.wait == 0 || (c.wait == 1 && Time.now + 1e-6 >= c.until));
				if (due) Advance(c);
			}
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == (object)mb && which(c)) { c.done = true; coroutines.Remove(c); }
		}

		// ---- invokes ----

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			invokes.Add(new Inv { mb = mb, method = method, due = Time.now + time, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour mb, string method)
		{
			foreach (Inv i in invokes) if (i.mb == (object)mb && (method == null || i.method == method)) i.gone = true;
			invokes.RemoveAll(i => i.gone);
		}

		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			foreach (Inv i in invokes) if (!i.gone && i.mb == (object)mb && (method == null || i.method == method)) return true;
			return false;
		}

		static void RunInvokes()
		{
			foreach (Inv i in invokes.ToArray())
			{
				if (i.gone || i.due > Time.now + 1e-6) continue;
				if (i.mb.dead) { i.gone = true; continue; }
				if (i.rate > 0f) i.due += i.rate; else i.gone = true;
				MethodInfo m = FindMethod(i.mb.GetType(), i.method, null);
				if (m == null || m.GetParameters().Length != 0)
					Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.mb, m, null);
			}
			invokes.RemoveAll(i => i.gone);
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object o, float t)
		{
			doomed.Add(new KeyValuePair<Object, double>(o, Time.now + t));
		}

		internal static void DestroyNow(Object o)
		{
			if (o.dead) return;
			if (o is GameObject)
			{
				var g = (GameObject)o;
				List<GameObject> sub = g.Subtree();
				foreach (GameObject x in sub) if (x.activeInHierarchy) Deactivate(x);
				foreach (GameObject x in sub)
					foreach (Component c in x.components.ToArray())
					{
						if (c.awoken) Message(c, "OnDestroy", null, false);
						Kill(c);
					}
				foreach (GameObject x in sub) x.dead = true;
				if (g.tr.parentT != null) g.tr.parentT.children.Remove(g.tr);
			}
			else if (o is Component)
			{
				var c = (Component)o;
				// Destroying a Transform is ignored without any message; Unity refuses it with an
				// error.
				if (c is Transform) return;
				var b = c as Behaviour;
				if (b != null && b.onState) { b.onState = false; Message(c, "OnDisable", null, false); }
				if (c.awoken) Message(c, "OnDestroy", null, false);
				Kill(c);
				c.go.components.Remove(c);
			}
			else o.dead = true;
		}

		static void Kill(Component c)
		{
			c.dead = true;
			if (c is MonoBehaviour)
			{
				StopCoroutines((MonoBehaviour)c, x => true);
				CancelInvokes((MonoBehaviour)c, null);
			}
		}

		// ---- scenes ----

		static void DoLoad()
		{
			KeyValuePair<int, Action> s = scenes[pendingLoad];
			string name = pendingLoad;
			pendingLoad = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.dead && g.tr.parentT == null && !g.keep && !g.prefab) DestroyNow(g);
			objects.RemoveAll(g => g.dead);
			sceneName = name;
			sceneIndex = s.Key;
			Time.levelStart = Time.now;
			int first = created;
			building = true;
			try
			{
				s.Value();
				foreach (GameObject g in objects.ToArray())
					if (g.created > first && !g.dead)
						foreach (Component c in g.components.ToArray()) Fill(c, 0);
			}
			finally { building = false; }
			foreach (GameObject g in objects.ToArray())
				if (g.created > first && !g.dead && g.activeInHierarchy) Activate(g);
		}

		// What a scene file would have held: null public / [SerializeField] fields of the game's components get blanks.
		static void Fill(Component c, int depth)
		{
			if (c.filled || c.GetType().Assembly == stubs) return;
			c.filled = true;
			for (Type t = c.GetType(); t != null && t.Assembly != stubs; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))) continue;
					if (!ReferenceEquals(f.GetValue(c), null)) continue;
					object v = Blank(f.FieldType, f.Name, c, depth);
					if (v != null) f.SetValue(c, v);
				}
		}

		static object Blank(Type ft, string name, Component owner, int depth)
		{
			// Unlike a Unity scene, where an unassigned reference field stays null, every null
			// field gets a value here. A name containing "prefab" gives an inactive prefab-like
			// object, while any other GameObject or Transform field gets a new child under the
			// owner. Other component fields take the first live component of that type, or else a
			// new holder object, filled in turn to at most three levels.
			bool isPrefab = name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
			if (ft == typeof(AnimationCurve)) return AnimationCurve.Linear(0f, 0f, 1f, 1f);
			if (ft == typeof(Texture2D) || ft == typeof(Texture)) return Texture2D.Blank(name);
			if (ft == typeof(Material)) return new Material("") { name = name };
			if (ft == typeof(Sprite)) return Sprite.Create(Texture2D.Blank(name), new Rect(0, 0, 5, 5), new Vector2(0.5f, 0.5f));
			if (ft == typeof(AudioClip)) return new AudioClip { name = name };
			if (ft == typeof(GameObject) || ft == typeof(Transform))
			{
				GameObject g = BlankObject(name, owner, isPrefab);
				return ft == typeof(GameObject) ? g : g.tr;
			}
			if (!isPrefab && ft.Assembly != stubs && typeof(Component).IsAssignableFrom(ft))
				foreach (GameObject g in Live())
					foreach (Component c in g.components) if (!c.dead && ft.IsInstanceOfType(c)) return c;
			if (depth >= 3 || Concrete(ft) == null) return null;
			GameObject holder = BlankObject(name, owner, isPrefab);
			Component made = holder.AddComponent(Concrete(ft));
			Fill(made, depth + 1);
			return made;
		}

		// A component type that can be added in place of t: t itself, or a stand-in subclass of an abstract t.
		internal static Type Concrete(Type t)
		{
			if (!typeof(Component).IsAssignableFrom(t) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return null;
			if (!t.IsAbstract) return t;
			foreach (Type x in stubs.GetTypes()) if (!x.IsAbstract && t.IsAssignableFrom(x)) return x;
			return null;
		}

		internal static GameObject BlankObject(string name, Component owner, bool prefab)
		{
			var g = new GameObject(name) { blank = true };
			if (prefab) { g.prefab = true; g.activeField = false; }
			else if (owner != null) g.tr.SetParent(owner.transform, false);
			return g;
		}

		// ---- Instantiate ----

		internal static GameObject CloneHierarchy(GameObject src, Dictionary<object, object> map)
		{
			List<GameObject> gos = src.Subtree();
			var copies = new List<Component>();
			foreach (GameObject g in gos)
			{
				var ng = (GameObject)g.CloneAsset();
				ng.components = new List<Component>();
				ng.prefab = ng.keep = false;
				map[g] = ng;
				foreach (Component c in g.components)
				{
					if (c.dead) continue;
					var nc = (Component)c.CloneAsset();
					nc.go = ng;
					nc.awoken = false;
					if (nc is Behaviour) ((Behaviour)nc).onState = false;
					if (nc is MonoBehaviour) ((MonoBehaviour)nc).started = false;
					ng.components.Add(nc);
					map[c] = nc;
					copies.Add(nc);
				}
				ng.tr = (Transform)map[g.tr];
				Add(ng);
			}
			foreach (GameObject g in gos)
			{
				var nt = (Transform)map[g.tr];
				nt.parentT = g == src ? null : (Transform)map[g.tr.parentT];
				nt.children = g.tr.children.ConvertAll(x => (Transform)map[x]);
			}
			foreach (Component nc in copies) Remap(nc, map);
			var root = (GameObject)map[src];
			root.name = src.name + "(Clone)";
			root.tr.localPosition = src.tr.position;
			root.tr.localRotation = src.tr.rotation;
			root.tr.localScale = src.tr.lossyScale;
			if (src.prefab) root.activeField = true;
			return root;
		}

		// References inside the copied hierarchy point at the copies; arrays and lists are copied; events are not.
		static void Remap(Component nc, Dictionary<object, object> map)
		{
			for (Type t = nc.GetType(); t != null && !(t.Assembly == stubs && t.Namespace == "UnityEngine"); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(nc), n = v;
					if (v == null) continue;
					if (v is Delegate) n = null;
					else if (v is Object) n = MapRef(v, map);
					else if (v is Array)
					{
						var a = (Array)((Array)v).Clone();
						if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
							for (int i = 0; i < a.Length; i++) a.SetValue(MapRef(a.GetValue(i), map), i);
						n = a;
					}
					else if (v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						var l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object x in (IList)v) l.Add(MapRef(x, map));
						n = l;
					}
					if (n != v) f.SetValue(nc, n);
				}
		}

		static object MapRef(object v, Dictionary<object, object> map)
		{
			object m;
			return v != null && map.TryGetValue(v, out m) ? m : v;
		}
	}
}
