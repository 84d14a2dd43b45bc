// Stand-in for DOTween (DG.Tweening): tweens ticked on Engine.OnUpdate over unscaled time, as the game's views run with Time.timeScale = 0.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { OutQuad, OutQuint, OutExpo }

	public static partial class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Engine.OnUpdate += Tick;
			Engine.OnReset += () => tweens.Clear();
		}

		public static void Init() { }

		internal static void Add(Tween t) { tweens.Add(t); }

		static void Tick()
		{
			// Real DOTween tweens run on scaled time unless SetUpdate(true) is set, but here every
			// tween steps by Time.unscaledDeltaTime regardless.
			foreach (Tween t in tweens.ToArray()) t.Step(Time.unscaledDeltaTime);
			tweens.RemoveAll(t => t.killed);
		}
	}

	public partial class Tween
	{
		internal UnityEngine.Object target;
		internal Action start;
		internal Action<float> apply;
		internal float duration, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool killed, started;

		internal Tween() { DOTween.Add(this); }

		internal void Step(float dt)
		{
			if (killed) return;
			if (target == null) { killed = true; return; }
			if (!started) { started = true; start(); }
			elapsed += dt;
			float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
			apply(Eased(t));
			if (t < 1f) return;
			killed = true;
			if (onComplete != null) onComplete();
		}

		float Eased(float t)
		{
			if (t >= 1f) return 1f;
			switch (ease)
			{
				case Ease.OutQuint: return 1f - Mathf.Pow(1f - t, 5f);
				case Ease.OutExpo: return 1f - Mathf.Pow(2f, -10f * t);
				default: return 1f - (1f - t) * (1f - t);
			}
		}
	}

	public partial class Tweener : Tween
	{
	}

	public static partial class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static partial class ShortcutExtensions
	{
		/// Scales to endValue on all axes; the start scale is read when the tween first ticks.
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			Vector3 from = Vector3.zero, to = new Vector3(endValue, endValue, endValue);
			var t = new Tweener { target = target, duration = duration };
			t.start = () => from = target.localScale;
			t.apply = e => target.localScale = e >= 1f ? to : from + (to - from) * e;
			return t;
		}
	}
}
