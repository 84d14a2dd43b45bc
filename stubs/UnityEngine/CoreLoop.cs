// Stand-in for Unity's player loop: the host-facing Engine class, Time, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static partial class Time
	{
		internal static double s_time, s_unscaledTime;
		public static float time { get { return (float)s_time; } }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get { return (float)s_unscaledTime; } }
		public static float unscaledDeltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		/// <summary>
		/// Stored but never read; time advances by Engine.FrameTime, not by 1/captureFramerate as
		/// in Unity.
		/// </summary>
		public static int captureFramerate { get; set; }
	}

	public partial class YieldInstruction { }

	public sealed partial class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		internal float resumeAt;
		internal int yieldFrame;
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	// The level loads when the host next looks (Engine.PendingLevel); a coroutine yielding it goes on next frame.
	public partial class AsyncOperation : YieldInstruction { }

	public static partial class Engine
	{
		/// <summary>
		/// Every frame advances time by exactly this much, whatever the wall clock or
		/// Application.targetFrameRate, where Unity measures the real frame time.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		public static event Action OnUpdate;
		public static event Action OnReset;
		public static string DataPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Save");
		public static string ResourcesPath { get; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string PendingLevel { get; set; }
		public static bool QuitRequested { get; set; }

		internal class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
			public bool cancelled;
		}

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider2D> s_colliders = new List<Collider2D>();
		internal static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static bool s_loading;

		public static IList<GameObject> AllObjects { get { return s_objects.Where(o => !o.m_destroyed).ToList(); } }
		public static IList<GameObject> Roots { get { return s_objects.Where(o => !o.m_destroyed && o.transform.parent == null).ToList(); } }

		// Between BeginScene and EndScene nothing wakes; EndScene runs Awake on every behaviour of the active
		// objects, then OnEnable on the enabled ones, in creation order, the way a scene load does.
		public static void BeginScene() { s_loading = true; }
		public static void EndScene()
		{
			s_loading = false;
			var todo = s_behaviours.Where(b => !b.m_awoken && b.m_go.activeInHierarchy).ToList();
			foreach (var b in todo) if (!b.m_destroyed && !b.m_awoken && b.m_go.activeInHierarchy) { b.m_awoken = true; Messages.Call(b, "Awake"); }
			foreach (var b in todo) if (!b.m_destroyed && b.isActiveAndEnabled) Messages.Call(b, "OnEnable");
		}

		// Destroys at once (OnDisable, OnDestroy) every root object.
		public static void UnloadScene()
		{
			foreach (GameObject go in Roots) DestroyNow(go);
		}

		public static void PressKey(KeyCode key) { Input.s_next.Add(key); }

		public static void Frame()
		{
			Input.s_now = Input.s_next;
			Input.s_next = new HashSet<KeyCode>();
			Time.frameCount++;
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.s_unscaledTime += 1.0 / 30.0;
			Time.s_time += Time.timeScale / 30.0;

			foreach (var b in s_behaviours.ToArray())
				if (!b.m_destroyed && b.m_awoken && !b.m_started && b.isActiveAndEnabled) { b.m_started = true; Messages.Call(b, "Start"); }
			foreach (var b in s_behaviours.ToArray())
				if (!b.m_destroyed && b.m_started && b.isActiveAndEnabled) Messages.Call(b, "Update");
			RunInvokes();
			foreach (var co in s_coroutines.ToArray())
				if (!co.done && Ready(co)) Step(co);
			if (OnUpdate != null) OnUpdate();
			foreach (var b in s_behaviours.ToArray())
				if (!b.m_destroyed && b.m_started && b.isActiveAndEnabled) Messages.Call(b, "LateUpdate");
			// Physics steps once per frame after LateUpdate, where Unity runs it in fixed steps
			// before Update.
			Physics2D.Simulate();
			s_coroutines.RemoveAll(c => c.done);
			foreach (var d in s_destroyQueue.ToArray())
				if (d.Value <= Time.time) { s_destroyQueue.Remove(d); DestroyNow(d.Key); }
			Input.s_now = new HashSet<KeyCode>();
		}

		static void RunInvokes()
		{
			var due = s_invokes.Where(e => e.due <= Time.time).OrderBy(e => e.due).ToList();
			foreach (var e in due)
			{
				int guard = 0;
				while (!e.cancelled && e.due <= Time.time && guard++ < 1000)
				{
					if (e.owner.m_destroyed) { e.cancelled = true; break; }
					if (e.rate < 0f) e.cancelled = true;
					else e.due += Math.Max(e.rate, 1e-4f);
					if (!Messages.Call(e.owner, e.method))
						Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
				}
			}
			s_invokes.RemoveAll(e => e.cancelled);
		}

		// A coroutine goes on next frame, or once its WaitForSeconds has passed.
		static bool Ready(Coroutine co)
		{
			return co.yieldFrame < Time.frameCount && Time.time >= co.resumeAt;
		}

		internal static void Step(Coroutine co)
		{
			if (co.done) return;
			if (co.owner.m_destroyed) { co.done = true; return; }
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception ex) { Debug.LogException(ex); more = false; }
			if (!more) { co.done = true; return; }
			// Any other yielded value, a nested Coroutine or IEnumerator included, waits just one
			// frame, whereas Unity waits for that coroutine to finish.
			var wait = co.routine.Current as WaitForSeconds;
			co.yieldFrame = Time.frameCount;
			co.resumeAt = wait != null ? Time.time + wait.m_seconds : 0f;
		}

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour) s_behaviours.Add((MonoBehaviour)c);
			if (c is Collider2D) s_colliders.Add((Collider2D)c);
		}

		internal static void Activate(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null || b.m_destroyed) return;
			if (!b.m_awoken) { b.m_awoken = true; Messages.Call(b, "Awake"); }
			if (b.isActiveAndEnabled) Messages.Call(b, "OnEnable");
		}

		// go just became active (nowActive) or inactive in the hierarchy: tell its subtree.
		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (s_loading && nowActive) return;
			foreach (Component c in go.m_comps.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null || b.m_destroyed) continue;
				if (nowActive) { if (go.activeInHierarchy) Activate(b); }
				else
				{
					foreach (var co in s_coroutines) if (co.owner == (object)b) co.done = true;
					if (b.m_awoken && b.m_enabled) Messages.Call(b, "OnDisable");
				}
			}
			foreach (Transform ch in go.transform.m_children.ToArray())
				if (ch.m_go.m_active && ch.m_parent == (object)go.transform) ActivationChanged(ch.m_go, nowActive);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			var go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) { go.m_active = false; ActivationChanged(go, false); }
				Kill(go);
				if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
				go.transform.m_parent = null;
				return;
			}
			var c = obj as Component;
			if (c == null) { obj.m_destroyed = true; return; }
			if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
			var b = c as MonoBehaviour;
			if (b != null && b.m_awoken)
			{
				if (b.isActiveAndEnabled) Messages.Call(b, "OnDisable");
				Messages.Call(b, "OnDestroy");
			}
			Forget(c);
			c.m_go.m_comps.Remove(c);
		}

		static void Kill(GameObject go)
		{
			foreach (Transform ch in go.transform.m_children.ToArray()) Kill(ch.m_go);
			foreach (Component c in go.m_comps.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b != null && b.m_awoken) Messages.Call(b, "OnDestroy");
				Forget(c);
			}
			go.m_destroyed = true;
			s_objects.Remove(go);
		}

		static void Forget(Component c)
		{
			c.m_destroyed = true;
			var b = c as MonoBehaviour;
			if (b != null)
			{
				s_behaviours.Remove(b);
				foreach (var e in s_invokes) if (e.owner == (object)b) e.cancelled = true;
				foreach (var co in s_coroutines) if (co.owner == (object)b) co.done = true;
			}
			if (c is Collider2D) s_colliders.Remove((Collider2D)c);
		}

		// OnApplicationQuit to every behaviour, then PlayerPrefs are written.
		public static void Quit()
		{
			foreach (var b in s_behaviours.ToArray()) if (!b.m_destroyed) Messages.Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		// Forgets every object and all engine state, without callbacks (for tests).
		public static void Reset()
		{
			foreach (var go in s_objects.ToArray())
			{
				foreach (var c in go.m_comps) c.m_destroyed = true;
				go.m_destroyed = true;
			}
			s_objects.Clear(); s_behaviours.Clear(); s_colliders.Clear(); s_invokes.Clear(); s_coroutines.Clear(); s_destroyQueue.Clear();
			Physics2D.s_contacts.Clear();
			s_loading = false;
			Time.s_time = Time.s_unscaledTime = 0.0;
			Time.deltaTime = Time.unscaledDeltaTime = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Input.s_next.Clear(); Input.s_now.Clear();
			PendingLevel = null;
			QuitRequested = false;
			PlayerPrefs.Unload();
			if (OnReset != null) OnReset();
		}
	}
}
