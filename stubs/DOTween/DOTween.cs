// Stand-in for DOTween's static DOTween class and DOVirtual: makes tweens and ticks them in Engine.TweenUpdate by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Engine.TweenUpdate += Update;
			Engine.OnReset += tweens.Clear;
		}

		// Playing tweens advance in creation order; like DOTween's safe mode, a tween whose getter, setter or callback throws is killed.
		static void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active || !t.playing) continue;
				try
				{
					t.Tick(Time.deltaTime);
					if (t.complete && t.autoKill) t.DoKill();
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("DOTween: tween killed after an error: " + e.Message);
					t.DoKill();
				}
			}
		}

		static Tweener Add<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
		{
			Tweener t = new TweenerOf<T>(getter, setter, endValue, duration, lerp, add);
			tweens.Add(t);
			return t;
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Add(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
		}

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return Add(getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * t), (a, b) => a + b);
		}

		public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
		{
			return Add(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
		}

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Add(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
		}

		public static Tweener To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration)
		{
			return Add(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
		}

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return Add(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
		}

		// Rotations tween their Euler angles, each the short way round.
		public static Tweener To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration)
		{
			return Add(() => getter().eulerAngles, v => setter(Quaternion.Euler(v)), endValue, duration,
				(a, b, t) => a + new Vector3(Turn(b.x - a.x), Turn(b.y - a.y), Turn(b.z - a.z)) * t, (a, b) => a + b);
		}

		static float Turn(float d)
		{
			d %= 360;
			return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
		}

		public static Sequence Sequence()
		{
			Sequence s = new Sequence();
			tweens.Add(s);
			return s;
		}

		static bool Is(Tween t, object idOrTarget)
		{
			return (t.id != null && t.id.Equals(idOrTarget)) || (t.target != null && t.target.Equals(idOrTarget));
		}

		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in tweens.ToArray())
				if (Is(t, targetOrId)) { t.Kill(complete); n++; }
			return n;
		}

		public static int KillAll(bool complete = false)
		{
			Tween[] all = tweens.ToArray();
			foreach (Tween t in all) t.Kill(complete);
			return all.Length;
		}

		// The live tweens with that id, or null when there are none.
		public static List<Tween> TweensById(object id, bool playingOnly = false)
		{
			List<Tween> list = tweens.FindAll(t => t.id != null && t.id.Equals(id) && (t.playing || !playingOnly));
			return list.Count > 0 ? list : null;
		}
	}

	public static class DOVirtual
	{
		/// <summary>
		/// The ease type is ignored and the value is linear, where DOTween applies the named ease.
		/// For example, from 0 to 10 at 0.25 gives 2.5 with any Ease here.
		/// </summary>
		public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType)
		{
			return from + (to - from) * lifetimePercentage;
		}

		public static float EasedValue(float from, float to, float lifetimePercentage, AnimationCurve easeCurve)
		{
			return from + (to - from) * easeCurve.Evaluate(lifetimePercentage);
		}
	}
}
