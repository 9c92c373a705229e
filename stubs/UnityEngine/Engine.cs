// Stand-in for the Unity engine: its running part. The host registers scenes as builders and
// runs frames; the scripts get Unity's messages in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances Time.time by exactly 0.02 seconds, unlike Unity, where the length
		/// of a frame follows real time.
		/// </summary>
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingScene;
		internal static AsyncOperation loading;
		static bool building;
		static long frame;

		internal class Timer { public MonoBehaviour owner; public string method; public float at, rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float at; public long frame; }

		public static string activeScene { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		public static void RegisterScene(string name, Action builder)
		{
			sceneNames.Add(name);
			scenes[name] = builder;
		}

		/// <summary>Runs a builder; then its objects' unassigned fields get blank placeholders, and
		/// the active ones get Awake and OnEnable.</summary>
		public static void Build(Action builder)
		{
			int first = objects.Count;
			building = true;
			try
			{
				builder();
				for (int i = first; i < objects.Count; i++)
					foreach (Component c in objects[i].components.ToArray())
						Fill(c);
			}
			finally { building = false; }
			foreach (GameObject go in objects.Skip(first).Where(o => o.transform.parent == null).ToList())
				Refresh(go);
		}

		static void Fill(Component c)
		{
			if (!(c is MonoBehaviour))
				return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Type t = f.FieldType;
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(c) != null)
					continue;
				if (t.IsArray)
					f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, Activator.CreateInstance(t));
				else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
				{
					// Unity leaves an unassigned GameObject or component reference null. This stub
					// instead builds a new child object named after the field and assigns it.
					GameObject go = new GameObject(f.Name);
					go.transform.parent = c.transform;
					f.SetValue(c, t == typeof(GameObject) ? go : typeof(Transform).IsAssignableFrom(t) ? go.transform : (object)go.AddComponent(t));
				}
				else if (typeof(Object).IsAssignableFrom(t))
				{
					Object asset = (Object)Activator.CreateInstance(t);
					asset.name = f.Name;
					f.SetValue(c, asset);
				}
			}
		}

		/// <summary>Awake the first time an object is active, OnEnable and OnDisable on each change.</summary>
		internal static void Refresh(GameObject go)
		{
			if (building || go.destroyed)
				return;
			foreach (Component c in go.components.ToArray())
			{
				if (go.activeInHierarchy && !c.awoken)
				{
					c.awoken = true;
					Call(c, "Awake");
				}
				bool on = go.activeInHierarchy && !c.destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled);
				if (on != c.on)
				{
					c.on = on;
					Call(c, on ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		internal static void Destroy(Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				Disable(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				Destroy(child.gameObject);
			foreach (Component c in go.components.ToArray())
				Disable(c);
			go.destroyed = true;
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		static void Disable(Component c)
		{
			c.destroyed = true;
			if (c.on)
			{
				c.on = false;
				Call(c, "OnDisable");
			}
		}

		/// <summary>One frame: Start for new scripts, Update, Invoke timers, coroutines,
		/// LateUpdate, then the pending scene load.</summary>
		public static void Frame()
		{
			frame++;
			Time.time = (float)(frame * (double)FrameTime);
			foreach (Component c in Live())
				if (c.on && !c.started)
				{
					c.started = true;
					Call(c, "Start");
				}
			foreach (Component c in Live())
				if (c.on && c.started)
					Call(c, "Update");
			foreach (Timer t in timers.ToArray())
			{
				if (t.owner.destroyed)
					timers.Remove(t);
				else if (Time.time + 0.0001f >= t.at)
				{
					if (t.rate > 0)
						t.at += t.rate;
					else
						timers.Remove(t);
					Call(t.owner, t.method);
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frame && Time.time + 0.0001f >= r.at)
					Step(r);
			}
			foreach (Component c in Live())
				if (c.on && c.started)
					Call(c, "LateUpdate");
			objects.RemoveAll(o => o.destroyed);
			// Asynchronous loading here adds 0.3 progress per frame, up to Unity's 0.9 ceiling, so
			// it takes three frames from 0. In Unity, progress follows the actual loading.
			if (loading != null && (loading.progress = Math.Min(0.9f, loading.progress + 0.3f)) >= 0.9f && loading.allowSceneActivation)
			{
				pendingScene = loading.scene;
				loading = null;
			}
			if (pendingScene != null)
				Load();
		}

		static List<Component> Live()
		{
			return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components).Where(c => c is MonoBehaviour).ToList();
		}

		static void Load()
		{
			string name = pendingScene;
			pendingScene = null;
			if (!scenes.ContainsKey(name))
			{
				Console.WriteLine("ERROR: Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
				Destroy(go);
			objects.RemoveAll(o => o.destroyed);
			activeScene = name;
			Console.WriteLine("Scene " + name);
			Build(scenes[name]);
			foreach (GameObject go in objects.Where(o => o.kept).ToList())
				Send(go, "OnLevelWasLoaded", sceneNames.IndexOf(name), false);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more = false;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Report(e); }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.at = Time.time + (wait == null ? 0 : wait.seconds);
			if (!more)
				routines.Remove(r);
		}

		/// <summary>SendMessage: calls the method on every script of an active object that has it.
		/// A typed value (a string) is converted to the parameter's type; any other value of
		/// another type fails, as in Unity.</summary>
		public static void Send(GameObject go, string name, object value, bool requireReceiver = true)
		{
			if (go.destroyed || !go.activeInHierarchy)
				return;
			bool found = false;
			foreach (Component c in go.components.ToArray())
				found |= !c.destroyed && Call(c, name, value);
			if (!found && requireReceiver)
				Console.WriteLine("ERROR: SendMessage " + name + " has no receiver!");
		}

		static bool Call(Component c, string name, object value = null)
		{
			MethodInfo m;
			if (!methods.TryGetValue((c.GetType(), name), out m))
			{
				for (Type k = c.GetType(); m == null && k != typeof(Component); k = k.BaseType)
					m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				methods[(c.GetType(), name)] = m;
			}
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			try { m.Invoke(c, ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) }); }
			catch (Exception e) { Report(e is TargetInvocationException ? e.InnerException : e); }
			return true;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = value as GameObject ?? (value as Component)?.gameObject;
				return go?.components.FirstOrDefault(type.IsInstanceOfType);
			}
			if (!(value is string))
				throw new ArgumentException("failed to call a method taking " + type.Name + " with a " + value.GetType().Name);
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>An exception in a script is printed as an error line, and the game goes on.</summary>
		static void Report(Exception e)
		{
			MethodBase at = new System.Diagnostics.StackTrace(e).GetFrame(0)?.GetMethod();
			Console.WriteLine("ERROR: " + e.GetType().Name + ": " + e.Message + (at == null ? "" : " (at " + at.DeclaringType?.Name + "." + at.Name + ")"));
		}

		internal static string Num(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }

		/// <summary>Runs the game for that long.</summary>
		public static void Run(float seconds)
		{
			for (long end = frame + (long)Math.Round(seconds / FrameTime); frame < end;)
				Frame();
		}

		/// <summary>The key is down for one frame.</summary>
		public static void Key(KeyCode key)
		{
			Input.keyDown = key;
			Frame();
			Input.keyDown = KeyCode.None;
		}

		/// <summary>A finger goes down mid-screen, then lifts dx pixels across, a frame later.</summary>
		public static void Swipe(float dx)
		{
			Input.mousePosition = new Vector3(400, 240, 0);
			Input.mouseDown = true;
			Frame();
			Input.mouseDown = false;
			Input.mousePosition = new Vector3(400 + dx, 240, 0);
			Input.mouseUp = true;
			Frame();
			Input.mouseUp = false;
		}

		/// <summary>A new run: no objects, scenes, timers or saved values.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
				Destroy(go);
			objects.Clear();
			timers.Clear();
			routines.Clear();
			sceneNames.Clear();
			scenes.Clear();
			PlayerPrefs.values.Clear();
			frame = 0;
			Time.time = 0;
			pendingScene = null;
			loading = null;
			activeScene = null;
		}
	}
}
