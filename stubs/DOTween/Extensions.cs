// Stand-in for DOTween's TweenSettingsExtensions, TweenExtensions and ShortcutExtensions (settings, control, Sequence building, Transform/SpriteRenderer shortcuts).
using UnityEngine;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		/// <summary>
		/// The Ease is dropped, so every named ease plays linear here, where DOTween shapes the
		/// motion by it and defaults to OutQuad. Only an AnimationCurve changes the timing in this
		/// stub.
		/// </summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.curve = null; return t; }
		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.curve = animCurve; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			if (!t.started)
			{
				t.loops = loops == 0 ? 1 : loops;
				t.loopType = loopType;
			}
			return t;
		}
		public static T SetDelay<T>(this T t, float delay) where T : Tween { if (!t.started) t.delay = delay; return t; }
		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { if (!t.started) t.relative = isRelative; return t; }
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
		// Takes the other tween's id, target, loops, delay, ease and callbacks.
		public static T SetAs<T>(this T t, Tween asTween) where T : Tween
		{
			t.id = asTween.id;
			t.target = asTween.target;
			t.autoKill = asTween.autoKill;
			t.loops = asTween.loops;
			t.loopType = asTween.loopType;
			t.delay = asTween.delay;
			t.curve = asTween.curve;
			t.onStart = asTween.onStart;
			t.onUpdate = asTween.onUpdate;
			t.onStepComplete = asTween.onStepComplete;
			t.onComplete = asTween.onComplete;
			t.onKill = asTween.onKill;
			return t;
		}
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) { s.Add(s.duration, t, null); return s; }
		public static Sequence Join(this Sequence s, Tween t) { s.Add(s.lastAt, t, null); return s; }
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t, null); return s; }
		public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
		public static Sequence PrependInterval(this Sequence s, float interval) { s.Shift(interval); return s; }
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.Add(s.duration, null, callback); return s; }
		public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { s.Add(atPosition, null, callback); return s; }
	}

	public static class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween { if (t.active && !t.complete) t.playing = true; return t; }
		public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
		public static void Rewind(this Tween t, bool includeDelay = true) { if (t.active) t.DoRewind(includeDelay); }

		public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
		{
			if (!t.active) return;
			if (changeDelayTo >= 0) t.delay = changeDelayTo;
			t.DoRewind(includeDelay);
			t.playing = true;
		}

		// Infinite loops never complete, as in DOTween.
		public static void Complete(this Tween t)
		{
			if (!t.active || t.complete || t.loops < 0) return;
			t.delayElapsed = t.delay;
			t.MoveTo(t.FullDuration);
			if (t.autoKill && !t.nested) t.DoKill();
		}

		public static void Kill(this Tween t, bool complete = false)
		{
			if (complete) t.Complete();
			t.DoKill();
		}

		public static void Goto(this Tween t, float to, bool andPlay = false)
		{
			if (!t.active) return;
			t.delayElapsed = t.delay;
			t.MoveTo(to);
			t.playing = andPlay && !t.complete;
		}

		public static bool IsActive(this Tween t) { return t.active; }
		public static bool IsPlaying(this Tween t) { return t.active && t.playing; }
		public static float Duration(this Tween t, bool includeLoops = true) { return includeLoops ? t.FullDuration : t.duration; }
		public static float Elapsed(this Tween t, bool includeLoops = true) { return includeLoops || t.duration <= 0 ? t.position : t.position % t.duration; }
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// snapping is ignored here, where DOTween rounds the tweened values to whole numbers when
		/// it is true.
		/// </summary>
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(() => target.localPosition, v => target.localPosition = v, endValue, duration).SetTarget(target);
		}

		/// <summary>
		/// snapping is ignored here too, where DOTween would round the Y value to a whole number.
		/// </summary>
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(() => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration).SetTarget(target);
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return DOTween.To(() => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration).SetTarget(target);
		}
	}
}
