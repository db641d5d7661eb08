// Ours, not Unity's: the player's part of the Unity engine stand-in. It keeps the live objects, runs the
// message cycle (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke,
// frames and scene loading, and builds objects with their serialized references filled in (as a prefab has them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Engine
	{
		const int FillDepth = 5;		// how deep serialized references are filled in
		const int FillCount = 5;		// elements of a filled array or list

		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static List<string> ResourceFolders = new List<string>();

		static string s_dataFolder;
		public static string DataFolder
		{
			get { return s_dataFolder ?? (s_dataFolder = Path.Combine(Directory.GetCurrentDirectory(), "PlayerData")); }
			set { s_dataFolder = value; }
		}

		internal static int s_building;		// > 0: new objects are inert (a prefab, or a tree being copied)
		internal static string s_loadedLevel = "";
		static string s_nextScene;
		static readonly List<AsyncOperation> s_sceneOperations = new List<AsyncOperation>();

		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Component> s_components = new List<Component>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<Invocation> s_invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> s_methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

		class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float at;
			public bool cancelled;
		}

		// ---- the start's side ----

		public static IEnumerable<GameObject> AllObjects
		{
			get
			{
				List<GameObject> live = new List<GameObject>();
				foreach (GameObject go in s_objects)
				{
					if (!go.m_destroyed)
						live.Add(go);
				}
				return live;
			}
		}

		// An active object by name (or by a path "a/b/c") anywhere.
		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in s_objects)
			{
				if (go.m_destroyed || go.name != path[0] || !go.activeInHierarchy)
					continue;
				if (path.Length == 1)
					return go;
				Transform t = go.transform.Find(path[1]);
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}

		public static T Create<T>(string name) where T : Component
		{
			return (T)Create(typeof(T), name);
		}

		// A new root object with the component, its serialized references filled in as for a prefab; `values` gives
		// the values the scene holds for it before it wakes.
		public static Component Create(Type type, string name, Action<Component> values = null)
		{
			GameObject go = BuildPrefab(type, name);
			if (values != null)
				values(go.GetComponent(type));
			Wake(go);
			return go.GetComponent(type);
		}

		public static void LoadScene(string name)
		{
			SwitchScene(name);
		}

		public static void Frame(float deltaTime)
		{
			if (s_nextScene != null)
				SwitchScene(s_nextScene);
			Time.Advance(deltaTime);
			Input.Advance();
			foreach (Component c in s_components.ToArray())
			{
				if (c.m_enabledNow && !c.m_started && !c.m_destroyed)
				{
					c.m_started = true;
					Call(c, "Start", null, false);
				}
			}
			Message("Update");
			RunInvokes();
			RunCoroutines(false);
			Message("LateUpdate");
			RunCoroutines(true);
			RunDestroys();
			if (s_nextScene != null)
				SwitchScene(s_nextScene);
		}

		// Frames of `step` seconds, kept in pace with the clock.
		public static void Run(float seconds, float step)
		{
			Stopwatch clock = Stopwatch.StartNew();
			float done = 0f;
			while (done < seconds && !QuitRequested)
			{
				Frame(step);
				done += step;
				int ahead = (int)((done - clock.Elapsed.TotalSeconds) * 1000.0);
				if (ahead > 0)
					Thread.Sleep(ahead);
			}
		}

		// Application.Quit was called: the start ends its run.
		public static bool QuitRequested { get; private set; }

		internal static void Quit()
		{
			SendToAll("OnApplicationQuit", null);
			QuitRequested = true;
		}

		public static void Reset()
		{
			QuitRequested = false;
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.m_destroyed && go.transform.m_parent == null)
					DestroyNow(go);
			}
			s_objects.Clear();
			s_components.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_destroys.Clear();
			s_sceneOperations.Clear();
			Scenes.Clear();
			s_nextScene = null;
			s_loadedLevel = "";
			Time.Clear();
			Input.Clear();
			Resources.ClearCache();
			PlayerPrefs.Forget();
		}

		// ---- objects ----

		internal static void Register(GameObject go)
		{
			if (!go.m_asset)
				s_objects.Add(go);
		}

		internal static Component NewComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = go;
			go.m_components.Add(c);
			if (!go.m_asset)
				s_components.Add(c);
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type t in new[] { need.m_Type0, need.m_Type1, need.m_Type2 })
				{
					if (t != null && go.GetComponent(t) == null)
						Refresh(NewComponent(go, t));
				}
			}
			return c;
		}

		// Brings a component's messages up to date with its object's state: Awake once active, OnEnable/OnDisable.
		internal static void Refresh(Component c)
		{
			GameObject go = c.m_gameObject;
			if (go.m_asset || c.m_destroyed)
				return;
			if (!c.m_awake && go.activeInHierarchy)
			{
				c.m_awake = true;
				Call(c, "Awake", null, false);
			}
			Behaviour b = c as Behaviour;
			bool on = !c.m_destroyed && go.activeInHierarchy && (b == null || b.m_enabled);
			if (on && !c.m_enabledNow)
			{
				c.m_enabledNow = true;
				Call(c, "OnEnable", null, false);
			}
			else if (!on && c.m_enabledNow)
			{
				c.m_enabledNow = false;
				Call(c, "OnDisable", null, false);
			}
			if (!go.activeInHierarchy && c is MonoBehaviour)
				StopCoroutines((MonoBehaviour)c, null, null);
		}

		internal static void RefreshTree(GameObject go)
		{
			foreach (Transform t in Tree(go.transform))
			{
				foreach (Component c in t.m_gameObject.m_components.ToArray())
					Refresh(c);
			}
		}

		// The object and all below it, parents first.
		internal static List<Transform> Tree(Transform root)
		{
			List<Transform> list = new List<Transform>();
			list.Add(root);
			for (int i = 0; i < list.Count; i++)
				list.AddRange(list[i].m_children);
			return list;
		}

		// An inert tree becomes live: registered, then Awake/OnEnable where active.
		static void Wake(GameObject root)
		{
			foreach (Transform t in Tree(root.transform))
			{
				GameObject go = t.m_gameObject;
				go.m_asset = false;
				s_objects.Add(go);
				s_components.AddRange(go.m_components);
			}
			RefreshTree(root);
		}

		// By reference: a destroyed Object equals null (and any other destroyed one), as in Unity.
		internal static void RemoveRef<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => ReferenceEquals(x, item));
			if (i >= 0)
				list.RemoveAt(i);
		}

		internal static Object[] FindActive(Type type, bool first)
		{
			List<Object> found = new List<Object>();
			if (type == typeof(GameObject))
			{
				foreach (GameObject go in s_objects)
				{
					if (!go.m_destroyed && go.activeInHierarchy)
						found.Add(go);
					if (first && found.Count > 0)
						break;
				}
				return found.ToArray();
			}
			foreach (Component c in s_components)
			{
				if (!c.m_destroyed && type.IsInstanceOfType(c) && c.m_gameObject.activeInHierarchy)
					found.Add(c);
				if (first && found.Count > 0)
					break;
			}
			return found.ToArray();
		}

		internal static void DestroyLater(Object obj, float delay)
		{
			s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroys()
		{
			List<Object> due = new List<Object>();
			s_destroys.RemoveAll(pair =>
			{
				if (pair.Value > Time.time)
					return false;
				due.Add(pair.Key);
				return true;
			});
			foreach (Object obj in due)
			{
				if (obj)
					DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go == null && component == null)
			{
				obj.m_destroyed = true;
				return;
			}
			if (component is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + component.name + "'.");
				return;
			}
			List<Component> doomed = new List<Component>();
			List<Transform> tree = go != null ? Tree(go.transform) : new List<Transform>();
			if (go != null)
			{
				foreach (Transform t in tree)
					doomed.AddRange(t.m_gameObject.m_components);
			}
			else
			{
				doomed.Add(component);
			}
			foreach (Component c in doomed)
			{
				if (c.m_enabledNow && !c.m_destroyed)
				{
					c.m_enabledNow = false;
					Call(c, "OnDisable", null, false);
				}
			}
			foreach (Component c in doomed)
			{
				if (c.m_awake && !c.m_destroyed)
					Call(c, "OnDestroy", null, false);
				c.m_destroyed = true;
				RemoveRef(s_components, c);
			}
			if (component != null)
			{
				RemoveRef(component.m_gameObject.m_components, component);
				return;
			}
			foreach (Transform t in tree)
			{
				t.m_gameObject.m_destroyed = true;
				RemoveRef(s_objects, t.m_gameObject);
			}
			if (go.transform.m_parent != null)
				RemoveRef(go.transform.m_parent.m_children, go.transform);
			go.transform.m_parent = null;
		}

		// ---- scenes ----

		internal static AsyncOperation RequestScene(string name)
		{
			s_nextScene = name;
			AsyncOperation operation = new AsyncOperation();
			s_sceneOperations.Add(operation);
			return operation;
		}

		// The old scene's objects go (unless kept on load), then the new scene's root objects come from its table entry.
		static void SwitchScene(string name)
		{
			s_nextScene = null;
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.m_destroyed && go.transform.m_parent == null && !go.m_keepOnLoad)
					DestroyNow(go);
			}
			s_loadedLevel = name;
			Action build;
			if (Scenes.TryGetValue(name, out build))
				build();
			else
				Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the scene table.");
			foreach (AsyncOperation operation in s_sceneOperations)
				operation.m_isDone = true;
			s_sceneOperations.Clear();
		}

		// ---- messages ----

		// The script's methods of that name (private ones too), most derived first; the engine's own types have none.
		static MethodInfo[] Methods(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] methods;
			if (s_methods.TryGetValue(key, out methods))
				return methods;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
						list.Add(m);
				}
			}
			methods = list.ToArray();
			s_methods[key] = methods;
			return methods;
		}

		static MethodInfo Pick(Component c, string name, object value, bool hasValue)
		{
			MethodInfo none = null;
			foreach (MethodInfo m in Methods(c.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0)
				{
					if (!hasValue)
						return m;
					none = none ?? m;
				}
				else if (hasValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
				{
					return m;
				}
				else if (!hasValue)
				{
					none = none ?? m;
				}
			}
			return none;
		}

		// Calls the script's method; an IEnumerator result runs as a coroutine. False if it has no such method.
		internal static bool Call(Component c, string name, object value, bool hasValue)
		{
			MethodInfo m = Pick(c, name, value, hasValue);
			if (m == null)
				return false;
			object result = Invoke(c, m, value);
			if (result is IEnumerator && c is MonoBehaviour && !c.m_destroyed)
				StartCoroutine((MonoBehaviour)c, (IEnumerator)result, null);
			return true;
		}

		static object Invoke(Component c, MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static bool SendToObject(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in go.m_components.ToArray())
			{
				if (!c.m_destroyed)
					received |= Call(c, name, value, hasValue);
			}
			return received;
		}

		// OnApplicationPause and the like: to every live script.
		public static void SendToAll(string name, object value)
		{
			foreach (Component c in s_components.ToArray())
			{
				if (!c.m_destroyed && c.m_gameObject.activeInHierarchy)
					Call(c, name, value, true);
			}
		}

		static void Message(string name)
		{
			foreach (Component c in s_components.ToArray())
			{
				if (c.m_enabledNow && c.m_started && !c.m_destroyed)
					Call(c, name, null, false);
			}
		}

		// ---- coroutines ----

		internal static IEnumerator CallForRoutine(MonoBehaviour owner, string name, object value)
		{
			MethodInfo m = Pick(owner, name, value, value != null);
			if (m == null)
				return null;
			return Invoke(owner, m, value) as IEnumerator;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
				return null;
			if (!owner.m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_owner = owner;
			co.m_routine = routine;
			co.m_methodName = methodName;
			s_coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.m_wait = null;
			co.m_endOfFrame = false;
			bool more;
			try
			{
				more = co.m_routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more || co.m_stopped)
			{
				co.m_done = true;
				return;
			}
			object y = co.m_routine.Current;
			co.m_frame = Time.frameCount;
			if (y is WaitForSeconds)
				co.m_until = Time.time + ((WaitForSeconds)y).m_seconds;
			if (y is WaitForEndOfFrame)
				co.m_endOfFrame = true;
			else if (y is IEnumerator && !(y is CustomYieldInstruction))
			{
				// A yielded routine is part of this coroutine: it stops with it.
				Coroutine inner = StartCoroutine(co.m_owner, (IEnumerator)y, null);
				if (inner != null)
					inner.m_parent = co;
				co.m_wait = inner;
			}
			else
				co.m_wait = y;
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.m_endOfFrame || endOfFrame)
				return co.m_endOfFrame && endOfFrame;
			if (co.m_frame == Time.frameCount)
				return false;
			object w = co.m_wait;
			if (w is WaitForSeconds)
				return Time.time >= co.m_until;
			if (w is Coroutine)
				return ((Coroutine)w).m_done;
			if (w is CustomYieldInstruction)
				return !((CustomYieldInstruction)w).keepWaiting;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			return true;
		}

		// A coroutine stops when its object is destroyed or deactivated.
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				for (Coroutine p = co.m_parent; p != null; p = p.m_parent)
					co.m_stopped |= p.m_stopped;
				if (co.m_stopped || co.m_done || co.m_owner.m_destroyed || !co.m_owner.m_gameObject.activeInHierarchy)
					co.m_done = true;
				else if (Ready(co, endOfFrame))
					Step(co);
				if (co.m_done)
					s_coroutines.Remove(co);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Coroutine co in s_coroutines)
			{
				if (!ReferenceEquals(co.m_owner, owner))
					continue;
				if ((methodName == null && routine == null) || (methodName != null && co.m_methodName == methodName) || (routine != null && co.m_routine == routine))
					co.m_stopped = true;
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time)
		{
			Invocation inv = new Invocation();
			inv.owner = owner;
			inv.methodName = methodName;
			inv.at = Time.time + time;
			s_invokes.Add(inv);
		}

		// An animation event: the method of the object's scripts that have it, called when the time has passed.
		internal static void SendLater(GameObject go, string methodName, float time)
		{
			foreach (Component c in go.m_components)
			{
				if (c is MonoBehaviour && Methods(c.GetType(), methodName).Length > 0)
					AddInvoke((MonoBehaviour)c, methodName, time);
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in s_invokes.ToArray())
			{
				if (inv.cancelled || inv.owner.m_destroyed)
				{
					s_invokes.Remove(inv);
					continue;
				}
				if (inv.at > Time.time)
					continue;
				s_invokes.Remove(inv);
				if (!Call(inv.owner, inv.methodName, null, false))
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.methodName + " couldn't be called.");
			}
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			foreach (Invocation inv in s_invokes)
			{
				if (ReferenceEquals(inv.owner, owner) && (methodName == null || inv.methodName == methodName))
					inv.cancelled = true;
			}
		}

		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			foreach (Invocation inv in s_invokes)
			{
				if (!inv.cancelled && ReferenceEquals(inv.owner, owner) && (methodName == null || inv.methodName == methodName))
					return true;
			}
			return false;
		}

		// ---- prefabs and copies ----

		// An inert object with the component and its serialized references filled in (Resources keeps it as a prefab).
		internal static GameObject BuildPrefab(Type type, string name)
		{
			s_building++;
			try
			{
				GameObject go = new GameObject(name);
				Component c = NewComponent(go, type);
				Fill(c, 0);
				AddBeside(c, 0);
				return go;
			}
			finally
			{
				s_building--;
			}
		}

		// An inert plain object with plain children of these names (a prefab of the art that holds no script).
		internal static GameObject BuildTree(string name, string[] children)
		{
			s_building++;
			try
			{
				GameObject go = new GameObject(name);
				foreach (string child in children)
					new GameObject(child.Trim()).transform.SetParent(go.transform, false);
				return go;
			}
			finally
			{
				s_building--;
			}
		}

		// The components the art puts beside this one (prefabs.txt).
		static void AddBeside(Component c, int depth)
		{
			foreach (Type type in Resources.Beside(c.GetType()))
			{
				if (c.m_gameObject.GetComponent(type) == null)
					Fill(NewComponent(c.m_gameObject, type), depth);
			}
		}

		static bool IsReference(Type t)
		{
			return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters);
		}

		// For each serialized field of a reference type left null by the field initializers: a child object named after it.
		static void Fill(Component c, int depth)
		{
			if (c.GetType().Assembly != typeof(Engine).Assembly && depth < FillDepth)
			{
				Fill(c, c, depth);
				Place(c);
			}
		}

		// The fields of a component or of a [Serializable] value it holds (whose references are children of the owner).
		static void Fill(object c, Component owner, int depth)
		{
			if (depth >= FillDepth)
				return;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				Type ft = f.FieldType;
				if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsValueClass(ft.GetGenericArguments()[0]) && !f.IsDefined(typeof(HideInInspector), true))
				{
					IList values = (IList)(f.GetValue(c) ?? Activator.CreateInstance(ft));		// the art's entries replace an empty initializer
					for (int i = values.Count; i < FillCount; i++)
						values.Add(NewValue(ft.GetGenericArguments()[0], owner, depth, i));
					f.SetValue(c, values);
					continue;
				}
				if (f.IsDefined(typeof(HideInInspector), true) || f.GetValue(c) != null)
					continue;
				if (IsReference(ft))
				{
					Object child = WithArt(owner, f.Name, Resources.PlacedUnder(owner.GetType(), f.Name) == "." ? OnOwner(owner, ft, depth) : MakeChild(owner, f.Name, ft, depth));
					f.SetValue(c, child);
					Type cell = Resources.CellsUnder(owner.GetType(), f.Name);		// the cells of a reused list
					for (int i = 0; cell != null && i < FillCount; i++)
						WithArt(owner, f.Name + "[" + i + "]", MakeChild(child is GameObject ? ((GameObject)child).transform : (Component)child, cell.Name, cell, depth));
				}
				else if (ft.IsArray && ft.GetArrayRank() == 1 && IsReference(ft.GetElementType()))
				{
					Type[] art = Resources.ArtClasses(c.GetType(), f.Name, c is Component ? -1 : s_valueIndex);		// the art's own classes, where prefabs.txt names them
					Array array = Array.CreateInstance(ft.GetElementType(), art != null ? art.Length : FillCount);
					for (int i = 0; i < array.Length; i++)
						array.SetValue(WithArt(owner, f.Name + "[" + i + "]", MakeChild(owner, f.Name + "[" + i + "]", art != null ? art[i] : ft.GetElementType(), depth)), i);
					f.SetValue(c, array);
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsReference(ft.GetGenericArguments()[0]))
				{
					IList list = (IList)Activator.CreateInstance(ft);
					string member;
					string[] art = Resources.ArtValues(c.GetType(), f.Name, out member);		// the art's elements, each with its own value
					for (int i = 0; i < (art != null ? art.Length : FillCount); i++)
					{
						Object child = WithArt(owner, f.Name + "[" + i + "]", MakeChild(owner, f.Name + "[" + i + "]", ft.GetGenericArguments()[0], depth));
						if (art != null)
						{
							FieldInfo set = child.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
							set.SetValue(child, set.FieldType.IsEnum ? Enum.Parse(set.FieldType, art[i]) : Convert.ChangeType(art[i], set.FieldType));
						}
						list.Add(child);
					}
					f.SetValue(c, list);
				}
				else if (ft.IsArray && ft.GetArrayRank() == 1 && IsValueClass(ft.GetElementType()))
				{
					Array array = Array.CreateInstance(ft.GetElementType(), FillCount);		// as the art sets them up
					for (int i = 0; i < FillCount; i++)
						array.SetValue(NewValue(ft.GetElementType(), owner, depth, i), i);
					f.SetValue(c, array);
				}
				else if (ft == typeof(string[]))
				{
					string[] names = new string[FillCount];		// names the art lists (sprites, clips…)
					for (int i = 0; i < FillCount; i++)
						names[i] = string.Empty;
					f.SetValue(c, names);
				}
				else if (ft.IsArray && Resources.Blank(f.Name, ft.GetElementType()) != null)
				{
					Type[] art = Resources.ArtClasses(c.GetType(), f.Name);		// as many as prefabs.txt lists, where it does
					Array array = Array.CreateInstance(ft.GetElementType(), art != null ? art.Length : FillCount);		// the art's clips, images…: blank placeholders
					for (int i = 0; i < array.Length; i++)
						array.SetValue(Resources.Blank(f.Name + "[" + i + "]", ft.GetElementType()), i);
					f.SetValue(c, array);
				}
				else if (ft.IsArray)
				{
					f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));		// Unity leaves no serialized field null
				}
				else if (ft == typeof(string))
				{
					f.SetValue(c, string.Empty);
				}
				else if (IsValueClass(ft))
				{
					f.SetValue(c, NewValue(ft, owner, depth, 0));
				}
				else if (!typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
				{
					f.SetValue(c, Activator.CreateInstance(ft));		// a list
				}
			}
		}

		// A [Serializable] class of the scripts, held by value in a serialized field
		static bool IsValueClass(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(Engine).Assembly && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		static int s_valueIndex = -1;		// the entry of an array of values being filled (its own art classes: "A | B, C | …")

		// the i-th of an array: its enum fields (a key, as in a table by scene) hold the enum's i-th value
		static object NewValue(Type t, Component owner, int depth, int i)
		{
			int outer = s_valueIndex;
			s_valueIndex = i;
			object value = Activator.CreateInstance(t);
			foreach (FieldInfo f in SerializedFields(t))
			{
				if (f.FieldType.IsEnum && i < Enum.GetValues(f.FieldType).Length)
					f.SetValue(value, Enum.GetValues(f.FieldType).GetValue(i));
			}
			Fill(value, owner, depth + 1);
			s_valueIndex = outer;
			return value;
		}

		static Object MakeChild(Component owner, string name, Type type, int depth)
		{
			GameObject child = new GameObject(name);
			child.transform.SetParent(owner.transform, false);
			child.m_activeSelf = !Resources.Hidden(owner.GetType(), name.Split('[')[0]);		// the art keeps it hidden until the code shows it
			if (type == typeof(GameObject) || type == typeof(Transform))
			{
				foreach (Type other in Resources.Beside(owner.GetType(), name.Split('[')[0]))
					Fill(NewComponent(child, other), depth + 1);
				return type == typeof(GameObject) ? (Object)child : child.transform;
			}
			Component c = NewComponent(child, type);
			Fill(c, depth + 1);
			AddBeside(c, depth + 1);
			foreach (KeyValuePair<string, string> clip in Resources.ArtEvents(owner.GetType(), name, "^"))
			{
				AnimationClip shows = new AnimationClip();		// a clip of the art's animation, showing children of its object
				shows.name = clip.Key;
				shows.m_shows = clip.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				((Animation)c).AddClip(shows, clip.Key);
			}
			foreach (KeyValuePair<string, string> art in Resources.ArtEvents(owner.GetType(), name))
			{
				IList list = (IList)c.GetType().GetField(art.Key).GetValue(c);		// an event list of NGUI's: EventDelegate(target, method)
				list.Add(Activator.CreateInstance(list.GetType().GetGenericArguments()[0], owner, art.Value));
			}
			return c;
		}

		// "Class.field.member = value" (or "Class.field[i].member = value"): the art's values on the field's object
		static Object WithArt(Component owner, string name, Object child)
		{
			foreach (KeyValuePair<string, string> art in Resources.ArtEvents(owner.GetType(), name, "="))
				SetArt(TransformOf(child).m_gameObject, art.Key, art.Value);
			return child;
		}

		// A member of the object, or of the first of its components that has it, set to the art's value ("x y z w" for a vector)
		static void SetArt(GameObject go, string member, string value)
		{
			List<object> targets = new List<object> { go };
			targets.AddRange(go.m_components);
			foreach (object target in targets)
			{
				PropertyInfo p = target.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				FieldInfo f = p == null ? target.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
				Type type = p != null ? p.PropertyType : f != null ? f.FieldType : null;
				if (type == null)
					continue;
				float[] n = type.Assembly == typeof(Engine).Assembly ? Array.ConvertAll(value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)) : null;
				object v = type == typeof(Vector4) ? new Vector4(n[0], n[1], n[2], n[3]) : type == typeof(Vector3) ? new Vector3(n[0], n[1], n[2])
					: type == typeof(Vector2) ? new Vector2(n[0], n[1]) : type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
				if (p != null)
					p.SetValue(target, v);
				else
					f.SetValue(target, v);
				return;
			}
		}

		// "Class.field < .": the art holds the field's component on the owner's own object
		static Object OnOwner(Component owner, Type type, int depth)
		{
			if (type == typeof(GameObject) || type == typeof(Transform))
				return type == typeof(GameObject) ? (Object)owner.m_gameObject : owner.transform;
			Component c = owner.m_gameObject.GetComponent(type);
			if (c == null)
			{
				c = NewComponent(owner.m_gameObject, type);
				Fill(c, depth + 1);
				AddBeside(c, depth + 1);
			}
			return c;
		}

		// The art's nesting (prefabs.txt "Class.field < otherField"): the field's objects go under the other field's object,
		// or beside the owner's object for "..".
		static void Place(Component owner)
		{
			foreach (FieldInfo f in SerializedFields(owner.GetType()))
			{
				string under = Resources.PlacedUnder(owner.GetType(), f.Name);
				FieldInfo target = under != null ? owner.GetType().GetField(under, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
				Transform parent = target != null ? TransformOf(target.GetValue(owner)) : under == ".." ? owner.transform.parent : null;
				if (parent == null)
					continue;
				foreach (object item in f.GetValue(owner) as IList ?? new[] { f.GetValue(owner) })
				{
					Transform t = TransformOf(item);
					if (t != null && t.parent == owner.transform)
					{
						t.SetParent(parent, false);
						if (under == "..")
							t.name = owner.name + "." + t.name;		// beside its owner: named apart from the owner's siblings
					}
				}
			}
		}

		static Transform TransformOf(object o)
		{
			return o is GameObject ? ((GameObject)o).transform : o is Component ? ((Component)o).transform : null;
		}

		// Unity's serialized fields: public or [SerializeField], not static, readonly or [NonSerialized], base classes included.
		static List<FieldInfo> SerializedFields(Type type)
		{
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType))
						list.Add(f);
				}
			}
			return list;
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType || typeof(Delegate).IsAssignableFrom(t))
				return false;
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Assembly == typeof(Engine).Assembly || t.IsDefined(typeof(SerializableAttribute), false);
		}

		// Unity's Instantiate: a copy of the whole tree; references inside the tree point into the copy.
		internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			if (original is Component)
				source = ((Component)original).m_gameObject;
			if (source == null)
			{
				Object copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root;
			s_building++;
			try
			{
				root = CopyTree(source, map);
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					Component from = pair.Key as Component;
					if (from == null)
						continue;
					Component to = (Component)pair.Value;
					to.CopyState(from);
					foreach (FieldInfo f in SerializedFields(from.GetType()))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
			finally
			{
				s_building--;
			}
			root.name = source.name + "(Clone)";
			if (parent != null)
				root.transform.SetParent(parent, false);
			if (placed)
			{
				root.transform.position = position;
				root.transform.rotation = rotation;
			}
			Wake(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.m_activeSelf = source.m_activeSelf;
			go.layer = source.layer;
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.m_components)
			{
				if (c is Transform || c.m_destroyed)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_gameObject = go;
				go.m_components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.m_children)
			{
				Transform copy = CopyTree(child.m_gameObject, map).transform;
				copy.m_parent = go.transform;
				go.transform.m_children.Add(copy);
			}
			return go;
		}

		// Unity's copy of a serialized value: Objects remapped into the copy, arrays, lists and [Serializable] classes by value.
		static object CopyValue(object value, Dictionary<Object, Object> map, int depth = 0)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			if (value == null || depth > 7)
				return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					copy.Add(CopyValue(item, map, depth + 1));
				return copy;
			}
			if (type.IsClass && type != typeof(string) && type.Assembly != typeof(Engine).Assembly && type.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(type, true)
					: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
				foreach (FieldInfo f in SerializedFields(type))
					f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
				return copy;
			}
			return value;
		}

	}
}
