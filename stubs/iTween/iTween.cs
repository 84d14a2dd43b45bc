// Stand-in for iTween: each tween is a component on its target that advances in Update and reports by SendMessage.
using System;
using System.Collections;
using UnityEngine;

public partial class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutQuad, easeInOutCubic, easeInQuart, easeOutQuad, easeOutQuint, easeOutExpo, easeOutBack }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float time, elapsed;
	EaseType ease;
	LoopType loop;
	bool isLocal, realTime, back, stopped;
	Vector3 from, to;
	Vector3[] path;
	float fromValue, toValue;

	/// Key/value pairs; keys are matched case-insensitively.
	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scalefrom"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake"); }

	/// Ends every tween on the target where it stands.
	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.Finish(false);
	}

	/// Editor gizmo drawing: nothing to draw here.
	public static void DrawPath(Vector3[] path) { }

	static void Launch(GameObject target, Hashtable raw, string kind)
	{
		var h = new Hashtable();
		foreach (DictionaryEntry e in raw) h[e.Key.ToString().ToLowerInvariant()] = e.Value;
		// A new tween of one kind replaces the running one of that kind, as iTween's conflict check does.
		foreach (iTween old in target.GetComponents<iTween>()) if (old.kind == kind && !old.stopped) old.Finish(false);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = h;
		// Only the keys read in Launch and Setup take effect in this stub: keys such as delay,
		// speed and oncomplete are ignored, unlike iTween, which waits out the delay and sends the
		// named completion message.
		t.time = h.Contains("time") ? Convert.ToSingle(h["time"]) : 1f;
		t.ease = h.Contains("easetype") ? (EaseType)h["easetype"] : EaseType.easeOutExpo;
		t.loop = h.Contains("looptype") ? (LoopType)h["looptype"] : LoopType.none;
		t.isLocal = h.Contains("islocal") && (bool)h["islocal"];
		t.realTime = h.Contains("ignoretimescale") && (bool)h["ignoretimescale"];
		t.Setup(target.transform);
	}

	Vector3 Target(Vector3 start, string key)
	{
		Vector3 v = args.Contains(key) ? (Vector3)args[key] : start;
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	void Setup(Transform tr)
	{
		switch (kind)
		{
			case "move":
				from = isLocal ? tr.localPosition : tr.position;
				if (args["path"] is Vector3[])
				{
					var p = (Vector3[])args["path"];
					path = new Vector3[p.Length + 1];
					path[0] = from;
					p.CopyTo(path, 1);
				}
				else to = Target(from, "position");
				break;
			case "scale":
				from = tr.localScale;
				to = Target(from, "scale");
				break;
			case "scalefrom":
				to = tr.localScale;
				from = Target(to, "scale");
				tr.localScale = from;
				break;
			case "rotate":
				from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
				to = Target(from, "rotation");
				break;
			case "value":
				fromValue = Convert.ToSingle(args["from"]);
				toValue = Convert.ToSingle(args["to"]);
				break;
			case "shake":
				from = isLocal ? tr.localPosition : tr.position;
				to = Target(Vector3.zero, "amount");
				break;
		}
	}

	void Update()
	{
		if (stopped) return;
		elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < time)
		{
			Apply(back ? 1f - elapsed / time : elapsed / time);
			return;
		}
		if (loop == LoopType.none)
		{
			Finish(true);
			return;
		}
		Apply(back ? 0f : 1f);
		elapsed -= time;
		if (loop == LoopType.pingPong) back = !back;
	}

	void Apply(float percent)
	{
		Transform tr = transform;
		float e = Ease(ease, percent);
		switch (kind)
		{
			case "move":
				Vector3 p = path != null ? OnPath(e) : Lerp(from, to, e);
				if (isLocal) tr.localPosition = p; else tr.position = p;
				break;
			case "scale":
			case "scalefrom":
				tr.localScale = Lerp(from, to, e);
				break;
			case "rotate":
				if (isLocal) tr.localEulerAngles = Lerp(from, to, e); else tr.eulerAngles = Lerp(from, to, e);
				break;
			case "value":
				float v = e == 1f ? toValue : fromValue + (toValue - fromValue) * e;
				if (args.Contains("onupdate")) gameObject.SendMessage((string)args["onupdate"], v, SendMessageOptions.DontRequireReceiver);
				break;
			case "shake":
				float left = 1f - percent;
				Vector3 s = from + new Vector3(UnityEngine.Random.Range(-to.x, to.x) * left, UnityEngine.Random.Range(-to.y, to.y) * left, UnityEngine.Random.Range(-to.z, to.z) * left);
				if (isLocal) tr.localPosition = s; else tr.position = s;
				break;
		}
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float e) { return e == 1f ? b : a + (b - a) * e; }

	Vector3 OnPath(float e)
	{
		float f = Mathf.Clamp(e, 0f, 1f) * (path.Length - 1);
		int i = Mathf.Min((int)f, path.Length - 2);
		return path[i] + (path[i + 1] - path[i]) * (f - i);
	}

	/// Ends the tween: at its end value when it ran out (a shake back at its origin), else where it stands.
	void Finish(bool complete)
	{
		if (stopped) return;
		stopped = true;
		if (complete) Apply(1f);
		Destroy(this);
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.linear: return t;
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeInQuart: return t * t * t * t;
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeOutQuint: return 1f - Mathf.Pow(1f - t, 5f);
			case EaseType.easeOutBack: t -= 1f; return t * t * (2.70158f * t + 1.70158f) + 1f;
			default: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		}
	}
}
