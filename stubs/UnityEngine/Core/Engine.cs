// Stand-in for the Unity engine's player loop (UnityEngine): no such class in the engine; the host-facing driver of this stand-in, written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	//! @brief	The world and its frame loop, driven by the host: scenes, resources, messages, coroutines, destruction.
	public static class Engine
	{
		public static float FixedStep = 1f / 30f;
		//! @brief	Scene builders by name (the host fills them).
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		//! @brief	Resources.Load builders by path (the host fills them).
		public static Dictionary<string, Func<Object>> ResourceTable = new Dictionary<string, Func<Object>>();
		public static Action<string> LogSink = Console.WriteLine;
		public static event Action<string> SceneLoaded;
		public static string CurrentScene { get; private set; }

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<Object> s_Destroys = new List<Object>();
		internal static int s_AssetScope, s_Defer;
		internal static string s_PendingLevel;
		//! @brief	True inside Step; host calls between frames belong to the frame before.
		internal static bool s_InStep;

		internal static void Log(string line) { if (LogSink != null) LogSink(line); }
		internal static void LogException(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		//! @brief	Fresh world: running objects get OnDisable/OnDestroy, then every object is gone; time, input, screen, paths and caches back to their start.
		public static void Reset()
		{
			s_Defer = 0;
			s_AssetScope = 0;
			s_InStep = false;
			foreach (GameObject go in s_Objects.ToArray()) if (go.m_Transform.m_Parent == null) DestroyNow(go);
			s_PendingLevel = null;
			foreach (GameObject go in s_Objects) { go.m_Destroyed = true; foreach (Component c in go.m_Components) c.m_Destroyed = true; }
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Destroys.Clear();
			Resources.s_Cache.Clear();
			Object.s_NextID = 0;
			CurrentScene = null;
			FixedStep = 1f / 30f;
			Time.Reset();
			Input.Reset();
			Screen.Reset();
			Application.Reset();
			SystemInfo.Reset();
		}

		//! @brief	Builds a prefab: every GameObject made inside 'build' is an asset from its creation (no messages, not found,
		//!			kept through scene loads, so AddComponent sends no Awake); Instantiate gives live copies.
		public static GameObject MakeAsset(Func<GameObject> build)
		{
			s_AssetScope++;
			try { return build(); }
			finally { s_AssetScope--; }
		}

		//! @brief	Unloads the scene now (all but assets and DontDestroyOnLoad roots) and builds Scenes[name]; Awake/OnEnable follow the whole build.
		public static void LoadScene(string name)
		{
			Action build;
			if (!Scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject go in s_Objects.ToArray()) {
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_Asset && !go.m_DontDestroy) DestroyNow(go);
			}
			ProcessDestroys();
			CurrentScene = name;
			s_Defer++;
			try { build(); }
			finally { s_Defer--; }
			if (s_Defer == 0) foreach (GameObject go in s_Objects.ToArray()) if (go.IsRunning) Wake(go);
			if (SceneLoaded != null) SceneLoaded(name);
		}

		//! @brief	One frame: Start, Update, coroutines, EngineUpdate, LateUpdate, OnGUI, end-of-frame coroutines, destruction, level load, time.
		public static void Step()
		{
			s_InStep = true;
			try { RunFrame(); }
			finally { s_InStep = false; }
		}
		static void RunFrame()
		{
			for (bool any = true; any; ) {
				any = false;
				foreach (Behaviour b in s_Behaviours.ToArray()) {
					MonoBehaviour mb = b as MonoBehaviour;
					if (mb != null && !mb.m_Started && Runs(mb)) { Start(mb); any = true; }
				}
			}
			Behaviour[] list = s_Behaviours.ToArray();
			foreach (Behaviour b in list) {
				MonoBehaviour mb = b as MonoBehaviour;
				if (mb == null || !Runs(mb)) continue;
				if (!mb.m_Started) Start(mb);
				if (Runs(mb)) mb.Send("Update");
			}
			foreach (Coroutine co in s_Coroutines.ToArray()) {
				if (!Alive(co)) co.m_Done = true;
				else if (co.Ready()) co.MoveNext();
			}
			float dt = Time.deltaTime;
			foreach (Behaviour b in list) {
				if (b.m_Destroyed || !b.m_Enabled || !b.m_GameObject.IsRunning) continue;
				try { b.EngineUpdate(dt); }
				catch (Exception e) { LogException(e); }
			}
			SendAll(list, "LateUpdate");
			GUI.BeginFrame();
			SendAll(list, "OnGUI");
			foreach (Coroutine co in s_Coroutines.ToArray()) {
				if (!co.WaitsEndOfFrame || co.m_Done) continue;
				if (!Alive(co)) co.m_Done = true;
				else co.MoveNext();
			}
			ProcessDestroys();
			if (s_PendingLevel != null) {
				string level = s_PendingLevel;
				s_PendingLevel = null;
				LoadScene(level);
			}
			Time.Advance();
			s_Coroutines.RemoveAll(co => co.m_Done);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Objects.RemoveAll(go => go.m_Destroyed);
		}

		static bool Runs(MonoBehaviour mb) { return mb.m_Enabled && mb.m_Awoken && !mb.m_Destroyed && mb.m_GameObject.IsRunning; }
		static void Start(MonoBehaviour mb) { mb.m_Started = true; mb.Send("Start"); }
		static void SendAll(Behaviour[] list, string message)
		{
			foreach (Behaviour b in list) {
				MonoBehaviour mb = b as MonoBehaviour;
				if (mb != null && mb.m_Started && Runs(mb)) mb.Send(message);
			}
		}

		// ---- activation ----

		//! @brief	Runs a change of active flags or parents and sends Awake/OnEnable/OnDisable to the objects whose running state it changed.
		internal static void ChangeHierarchy(GameObject root, Action change)
		{
			List<GameObject> tree = Subtree(root);
			bool[] before = new bool[tree.Count];
			for (int i = 0; i < tree.Count; i++) before[i] = tree[i].IsRunning;
			change();
			for (int i = 0; i < tree.Count; i++) {
				bool now = tree[i].IsRunning;
				if (now == before[i]) continue;
				if (now) Wake(tree[i]);
				else Sleep(tree[i]);
			}
		}
		//! @brief	Awake (once) and OnEnable for the scripts of a running object.
		internal static void Wake(GameObject go) { foreach (Component c in go.m_Components.ToArray()) WakeOne(c); }
		internal static void WakeOne(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.m_Destroyed || s_Defer > 0 || !mb.m_GameObject.IsRunning) return;
			if (!mb.m_Awoken) { mb.m_Awoken = true; mb.Send("Awake"); }
			if (mb.m_Enabled && !mb.m_OnEnabled && !mb.m_Destroyed && mb.m_GameObject.IsRunning) { mb.m_OnEnabled = true; mb.Send("OnEnable"); }
		}
		//! @brief	OnDisable for the enabled scripts of an object that stops running; its coroutines die.
		static void Sleep(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				StopCoroutines(mb);
				if (mb.m_OnEnabled) { mb.m_OnEnabled = false; mb.Send("OnDisable"); }
			}
		}
		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.m_GameObject == null) return;
			if (mb.m_Enabled) WakeOne(mb);
			else if (mb.m_OnEnabled) { mb.m_OnEnabled = false; mb.Send("OnDisable"); }
		}

		//! @brief	The object and all below it, parents first.
		internal static List<GameObject> Subtree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			AddTree(root.m_Transform, list);
			return list;
		}
		static void AddTree(Transform t, List<GameObject> list)
		{
			list.Add(t.m_GameObject);
			foreach (Transform c in t.m_Children) AddTree(c, list);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.m_GameObject.IsRunning) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine);
			s_Coroutines.Add(co);
			co.MoveNext();
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_Coroutines) if (ReferenceEquals(co.m_Owner, owner)) co.m_Done = true;
		}
		static bool Alive(Coroutine co) { return !co.m_Owner.m_Destroyed && co.m_Owner.m_GameObject.IsRunning; }

		// ---- destruction ----

		internal static void QueueDestroy(Object obj)
		{
			if (!Object.IsNull(obj)) s_Destroys.Add(obj);
		}
		//! @brief	Destroys what was queued (and what their OnDestroy destroys in turn).
		static void ProcessDestroys()
		{
			while (s_Destroys.Count > 0) {
				Object[] due = s_Destroys.ToArray();
				s_Destroys.Clear();
				foreach (Object o in due) DestroyNow(o);
			}
		}
		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null) DestroyTree(go);
			else if (comp is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (comp != null) {
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null) {
					StopCoroutines(mb);
					if (mb.m_OnEnabled) { mb.m_OnEnabled = false; mb.Send("OnDisable"); }
					if (mb.m_Awoken) mb.Send("OnDestroy");
				}
				comp.m_GameObject.m_Components.Remove(comp);
				comp.m_Destroyed = true;
			}
			else obj.m_Destroyed = true;
		}
		//! @brief	OnDisable then OnDestroy over the whole tree, then it leaves its parent and is gone.
		static void DestroyTree(GameObject root)
		{
			List<GameObject> tree = Subtree(root);
			foreach (GameObject go in tree) Sleep(go);
			foreach (GameObject go in tree) {
				foreach (Component c in go.m_Components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_Awoken && !mb.m_Destroyed) mb.Send("OnDestroy");
				}
			}
			root.m_Transform.SetParentRaw(null);
			foreach (GameObject go in Subtree(root)) {
				foreach (Component c in go.m_Components) {
					c.m_Destroyed = true;
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null) StopCoroutines(mb);
				}
				go.m_Destroyed = true;
			}
		}

		// ---- finding ----

		internal static Object[] FindObjects(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in s_Objects) {
				if (go.m_Destroyed || !go.activeInHierarchy || go.IsAsset) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			Object[] arr = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr[i] = found[i];
			return arr;
		}
		internal static GameObject FindGameObject(string name)
		{
			foreach (GameObject go in s_Objects) {
				if (!go.m_Destroyed && go.name == name && go.activeInHierarchy && !go.IsAsset) return go;
			}
			return null;
		}
	}
}
