// Stand-in for HOTween's Tweener: one running tween made by HOTween.To. On its first step after the delay it
// reads the start value of each named field or property of the target (float, int, Vector2, Vector3, Color;
// a Quaternion property tweened to a Vector3 goes through its euler angles), then moves each toward its end
// (the given value, or start + value when relative) by the ease, loop after loop (Yoyo loops turn back),
// calling OnStepComplete after each loop and OnComplete at the end.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Core.Easing;
using UnityEngine;

namespace Holoville.HOTween
{
	public class Tweener
	{
		class Plug
		{
			public Func<object> get;
			public Action<object> set;
			public object endValue;
			public bool isRelative;
			public bool viaEuler;
			public object from;
			public object to;
		}

		readonly object mTarget;
		readonly float mDuration;
		readonly TweenParms mParms;
		readonly List<Plug> mPlugs = new List<Plug>();
		bool mStarted;
		float mDelayLeft;
		float mLoopTime;
		int mCompletedLoops;

		public object target { get { return mTarget; } }
		public bool isComplete { get; private set; }
		public bool isPaused { get; internal set; }
		public bool destroyed { get; private set; }

		internal Tweener(object target, float duration, TweenParms parms)
		{
			mTarget = target;
			mDuration = duration;
			mParms = parms;
			mDelayLeft = parms.delay;
			foreach (TweenParms.PropValue pv in parms.props)
			{
				Plug plug = MakePlug(target, pv.name);
				plug.endValue = pv.endValue;
				plug.isRelative = pv.isRelative;
				mPlugs.Add(plug);
			}
		}

		static Plug MakePlug(object target, string name)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			Type type = target.GetType();
			Plug plug = new Plug();
			PropertyInfo prop = type.GetProperty(name, flags);
			if (prop != null)
			{
				plug.get = () => prop.GetValue(target, null);
				plug.set = v => prop.SetValue(target, v, null);
				return plug;
			}
			FieldInfo field = type.GetField(name, flags);
			if (field != null)
			{
				plug.get = () => field.GetValue(target);
				plug.set = v => field.SetValue(target, v);
				return plug;
			}
			throw new ArgumentException("HOTween: " + type.Name + " has no field or property named " + name);
		}

		public void Kill()
		{
			destroyed = true;
			HOTween.Remove(this);
		}

		public void Pause()
		{
			isPaused = true;
		}

		public void Play()
		{
			isPaused = false;
		}

		void Startup()
		{
			mStarted = true;
			foreach (Plug plug in mPlugs)
			{
				object start = plug.get();
				object end = plug.endValue;
				if (start is Quaternion && end is Vector3)
				{
					plug.viaEuler = true;
					start = ((Quaternion)start).eulerAngles;
				}
				plug.from = start;
				plug.to = plug.isRelative ? Add(start, end) : end;
			}
		}

		// Steps the tween by deltaTime; returns false once it is complete (or killed).
		internal bool Step(float deltaTime)
		{
			if (destroyed || isComplete) return false;
			if (isPaused) return true;
			if (mDelayLeft > 0f)
			{
				mDelayLeft -= deltaTime;
				if (mDelayLeft > 0f) return true;
				deltaTime = -mDelayLeft;
				mDelayLeft = 0f;
			}
			if (!mStarted) Startup();

			mLoopTime += deltaTime;
			while (true)
			{
				bool loopDone = mDuration <= 0f || mLoopTime >= mDuration;
				float t = loopDone ? 1f : Ease(mParms.easeType, mLoopTime, mDuration);
				bool backward = mParms.loopType == LoopType.Yoyo && mCompletedLoops % 2 == 1;
				Apply(backward ? 1f - t : t);
				if (!loopDone) return true;

				mCompletedLoops++;
				mLoopTime = mDuration > 0f ? mLoopTime - mDuration : 0f;
				bool allDone = mParms.loops >= 0 && mCompletedLoops >= Math.Max(1, mParms.loops);
				if (allDone) isComplete = true;
				Call(mParms.onStepComplete, mParms.onStepCompleteWParms);
				if (destroyed) return false;
				if (allDone)
				{
					Call(mParms.onComplete, null);
					return false;
				}
				if (mLoopTime <= 0f || mDuration <= 0f)
				{
					if (mParms.loopType == LoopType.Restart) Apply(0f);
					return true;
				}
			}
		}

		void Call(TweenDelegate.TweenCallback callback, TweenDelegate.TweenCallbackWParms callbackWParms)
		{
			if (callback != null) callback();
			// The TweenEvent passed here carries nothing, and the extra parameters given to
			// OnStepComplete are dropped; HOTween's TweenEvent gives the tween and those
			// parameters.
			if (callbackWParms != null) callbackWParms(new TweenEvent());
		}

		void Apply(float t)
		{
			foreach (Plug plug in mPlugs)
			{
				object v = Lerp(plug.from, plug.to, t);
				plug.set(plug.viaEuler ? (object)Quaternion.Euler((Vector3)v) : v);
			}
		}

		static float Ease(EaseType ease, float time, float duration)
		{
			switch (ease)
			{
				case EaseType.Linear: return Linear.EaseNone(time, duration);
				case EaseType.EaseOutSine: return Sine.EaseOut(time, duration);
				case EaseType.EaseInOutQuad: return Quad.EaseInOut(time, duration);
				default: return Quad.EaseOut(time, duration);
			}
		}

		static object Add(object a, object b)
		{
			if (a is float) return (float)a + Convert.ToSingle(b);
			if (a is int) return (int)a + Convert.ToInt32(b);
			if (a is Vector3) return (Vector3)a + (Vector3)b;
			if (a is Vector2) return (Vector2)a + (Vector2)b;
			if (a is Color) return (Color)a + (Color)b;
			throw new ArgumentException("HOTween: cannot tween a " + a.GetType().Name);
		}

		/// <summary>
		/// Only float, int, Vector2, Vector3 and Color can be tweened here, and any other type
		/// throws; HOTween's plugins also cover types such as Rect and string.
		/// </summary>
		static object Lerp(object a, object b, float t)
		{
			if (a is float) return (float)a + (Convert.ToSingle(b) - (float)a) * t;
			if (a is int) return (int)Math.Round((int)a + (Convert.ToInt32(b) - (int)a) * t);
			if (a is Vector3) return (Vector3)a + ((Vector3)b - (Vector3)a) * t;
			if (a is Vector2) return (Vector2)a + ((Vector2)b - (Vector2)a) * t;
			if (a is Color) return (Color)a + ((Color)b - (Color)a) * t;
			throw new ArgumentException("HOTween: cannot tween a " + a.GetType().Name);
		}
	}
}
