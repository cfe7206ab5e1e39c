// Stand-in for DOTween's Tween, Tweener and Sequence: tweens that run on the stand-in engine's frame clock (eases linear, AnimationCurve eases evaluated).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutQuart, OutQuart, OutQuint, OutExpo, InOutExpo, InOutCirc, OutBack }
	public enum LoopType { Restart, Yoyo }

	public abstract class Tween
	{
		public object id;
		public object target;
		internal float delay, duration, delayElapsed, position;
		internal int loops = 1;
		internal LoopType loopType;
		internal AnimationCurve curve;
		internal bool relative, autoKill = true, playing = true, active = true, started, complete, nested;
		internal TweenCallback onStart, onUpdate, onStepComplete, onComplete, onKill;

		internal float FullDuration { get { return duration <= 0 ? 0 : loops < 0 ? float.PositiveInfinity : duration * loops; } }

		int LoopAt(float p) { return duration <= 0 ? 0 : p >= FullDuration ? Math.Max(loops, 1) - 1 : (int)(p / duration); }

		// One frame of the clock: the delay runs out first, then the loops advance.
		internal void Tick(float dt)
		{
			if (delayElapsed < delay)
			{
				delayElapsed += dt;
				if (delayElapsed < delay) return;
				dt = delayElapsed - delay;
			}
			MoveTo(position + dt);
		}

		// Moves forward to a time into the loops (or back to the start of one), setting values and firing callbacks.
		internal void MoveTo(float to)
		{
			if (!started)
			{
				started = true;
				Startup();
				if (onStart != null) onStart();
			}
			to = Math.Max(0, Math.Min(to, FullDuration));
			float from = position;
			position = to;
			int fromLoop = LoopAt(from), toLoop = LoopAt(to);
			if (to < from || toLoop > fromLoop + 2)
			{
				fromLoop = toLoop;
				from = toLoop * duration;
				ResetLoop();
			}
			for (int l = fromLoop; l <= toLoop; l++)
			{
				float b = l < toLoop || to >= FullDuration ? duration : to - l * duration;
				if (l > fromLoop) ResetLoop();
				Render(l == fromLoop ? from - l * duration : 0, b, loopType == LoopType.Yoyo && l % 2 == 1);
				if (!active) return;
				if (b >= duration && onStepComplete != null) onStepComplete();
			}
			if (onUpdate != null) onUpdate();
			if (to >= FullDuration && !complete)
			{
				complete = true;
				playing = false;
				if (onComplete != null) onComplete();
			}
		}

		internal void DoRewind(bool includeDelay)
		{
			if (includeDelay) delayElapsed = 0;
			playing = complete = false;
			position = 0;
			if (started) ResetLoop();
		}

		internal void DoKill()
		{
			if (!active) return;
			active = playing = false;
			DOTween.tweens.Remove(this);
			Sequence s = this as Sequence;
			if (s != null) s.KillNested();
			if (onKill != null) onKill();
		}

		internal virtual void Startup() { }
		// Sets what the start of a loop shows.
		internal abstract void ResetLoop();
		internal abstract void Render(float a, float b, bool backwards);
	}

	public abstract class Tweener : Tween
	{
		public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1);
		public abstract Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false);
	}

	// A tweener over a value of type T (the end value's type; rotations go through Euler angles).
	internal class TweenerOf<T> : Tweener
	{
		DOGetter<T> getter;
		DOSetter<T> setter;
		Func<T, T, float, T> lerp;
		Func<T, T, T> add;
		T start, end;
		bool startSet;

		internal TweenerOf(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
		{
			this.getter = getter;
			this.setter = setter;
			this.end = end;
			this.duration = duration;
			this.lerp = lerp;
			this.add = add;
		}

		internal override void Startup()
		{
			if (!startSet) start = getter();
			if (relative) end = add(start, end);
		}

		internal override void ResetLoop()
		{
			setter(start);
		}

		internal override void Render(float a, float b, bool backwards)
		{
			float t = duration > 0 ? b / duration : 1;
			if (curve != null) t = curve.Evaluate(t);
			if (backwards) t = 1 - t;
			setter(t >= 1 ? end : t <= 0 ? start : lerp(start, end, t));
		}

		public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
		{
			start = (T)newStartValue;
			startSet = started = true;
			return Changed(newDuration);
		}

		public override Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false)
		{
			if (snapStartValue || !started) start = getter();
			end = (T)newEndValue;
			relative = false;
			startSet = started = true;
			return Changed(newDuration);
		}

		// Rewinds without pausing, as DOTween does after a change of values.
		Tweener Changed(float newDuration)
		{
			if (newDuration > 0) duration = newDuration;
			bool wasPlaying = playing;
			DoRewind(false);
			playing = wasPlaying;
			return this;
		}
	}

	public class Sequence : Tween
	{
		class Item
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
		}

		List<Item> items = new List<Item>();
		internal float lastAt;

		internal void Add(float at, Tween t, TweenCallback callback)
		{
			if (t != null)
			{
				t.nested = true;
				t.playing = false;
				if (t.loops < 0) t.loops = 1;
				DOTween.tweens.Remove(t);
				duration = Math.Max(duration, at + t.delay + t.FullDuration);
				lastAt = at;
			}
			items.Add(new Item { at = at, tween = t, callback = callback });
		}

		internal void Shift(float interval)
		{
			foreach (Item i in items) i.at += interval;
			duration += interval;
		}

		internal void KillNested()
		{
			foreach (Item i in items) if (i.tween != null) i.tween.active = false;
		}

		// Back to the start of a loop: the nested tweens, last first, so the first one's start value wins.
		internal override void ResetLoop()
		{
			for (int n = items.Count - 1; n >= 0; n--)
			{
				Tween t = items[n].tween;
				if (t != null && t.started) t.DoRewind(true);
			}
		}

		// Plays the part of the timeline from a to b: callbacks at [a, b) (and at b when it is the loop's end), nested tweens overlapping it.
		internal override void Render(float a, float b, bool backwards)
		{
			foreach (Item i in items.ToArray())
			{
				if (!active) return;
				if (i.callback != null)
				{
					if (i.at >= a && (i.at < b || b >= duration)) i.callback();
					continue;
				}
				Tween t = i.tween;
				float end = i.at + t.delay + t.FullDuration, pos = b >= end ? t.FullDuration : b - i.at - t.delay;
				if (i.at > b || end < a || pos < 0) continue;
				t.MoveTo(pos);
			}
		}
	}
}
