// Stand-in for the DOTween library (DG.Tweening): real tweens of the Transform values that the game
// animates, advanced each frame by a hidden MonoBehaviour. A tween reads its start value at its first
// update; the default ease is OutQuad; a sequence's tweens run on the sequence's clock only.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum LoopType { Restart, Yoyo }
	public enum LogBehaviour { ErrorsOnly }

	public class Tween
	{
		internal Sequence parent;
		internal float duration;
		double elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool relative;
		bool started;

		internal Tween(float duration)
		{
			this.duration = duration;
			DOTween.Add(this);
		}

		public float Duration(bool includeLoops = true) =>
			!includeLoops || loops == 1 ? duration : loops < 0 ? float.PositiveInfinity : duration * loops;

		internal bool Advance(float deltaTime)
		{
			elapsed += deltaTime;
			Goto((float)elapsed);
			return elapsed >= Duration();
		}

		internal void Goto(float time)
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			time = Math.Min(time, Duration());
			int loop = duration > 0 ? (int)(time / duration) : 0;
			if (loops > 0 && loop >= loops)
				loop = loops - 1;
			float t = time - loop * duration;
			Render(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - t : t);
		}

		internal virtual void Startup() { }
		internal virtual void Render(float time) { }
	}

	public class Tweener : Tween
	{
		readonly Func<Vector3> getter;
		readonly Action<Vector3> setter;
		readonly Vector3 value;
		internal Func<float, float> shape = k => k;
		Vector3 start, end;

		internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 value, float duration) : base(duration)
		{
			this.getter = getter;
			this.setter = setter;
			this.value = value;
		}

		internal override void Startup()
		{
			start = getter();
			end = relative ? start + value : value;
		}

		internal override void Render(float time)
		{
			float k = duration > 0 ? time / duration : 1;
			k = 1 - (1 - k) * (1 - k);
			setter(start + (end - start) * shape(k));
		}
	}

	public class Sequence : Tween
	{
		readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
		float lastAt;

		internal Sequence() : base(0) { }

		public Sequence Append(Tween t)
		{
			lastAt = duration;
			return Insert(duration, t);
		}

		public Sequence Join(Tween t) => Insert(lastAt, t);

		public Sequence Insert(float atPosition, Tween t)
		{
			t.parent = this;
			items.Add((atPosition, t));
			duration = Math.Max(duration, atPosition + t.Duration());
			return this;
		}

		internal override void Render(float time)
		{
			foreach (var (at, tween) in items)
				tween.Goto(Math.Max(0, time - at));
		}
	}

	public static class DOTween
	{
		static GameObject host;
		static readonly List<Tween> tweens = new List<Tween>();

		/// <summary>
		/// Does nothing in this stub; DOTween's Init sets up its tween manager with these options
		/// and returns an object for further settings.
		/// </summary>
		public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

		public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
			new Tweener(getter, setter, endValue, duration);

		public static Sequence Sequence() => new Sequence();

		internal static void Add(Tween t)
		{
			if (host == null || host.destroyed)
			{
				tweens.Clear();
				host = new GameObject("[DOTween]");
				host.AddComponent<Runner>();
				UnityEngine.Object.DontDestroyOnLoad(host);
			}
			tweens.Add(t);
		}

		class Runner : MonoBehaviour
		{
			void Update() => tweens.RemoveAll(t => t.parent != null || t.Advance(Time.deltaTime));
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
			DOTween.To(() => t.position, v => t.position = v, endValue, duration);

		public static Tweener DOMoveX(this Transform t, float endValue, float duration) =>
			DOTween.To(() => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(endValue, 0, 0), duration);

		public static Tweener DOMoveY(this Transform t, float endValue, float duration) =>
			DOTween.To(() => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), new Vector3(0, endValue, 0), duration);

		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
			DOTween.To(() => t.localScale, v => t.localScale = v, endValue, duration);

		public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
			DOTween.To(() => t.localScale, v => t.localScale = new Vector3(t.localScale.x, v.y, t.localScale.z), new Vector3(0, endValue, 0), duration);

		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
			DOTween.To(() => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);

		// Shakes the scale by punch, fading out, and ends at the starting scale.
		public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
		{
			var tween = DOTween.To(() => t.localScale, v => t.localScale = v, punch, duration).SetRelative();
			// elasticity is ignored here, unlike DOTween, where it sets how far the punch swings
			// back past the start.
			tween.shape = k => (1 - k) * MathF.Sin(k * MathF.PI * vibrato);
			return tween;
		}

		public static T SetRelative<T>(this T t) where T : Tween
		{
			t.relative = true;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}
	}
}
