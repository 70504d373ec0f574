// Stand-in for HOTween's HOTween class: To() starts a Tweener on the target; Kill acts on the tweens of one
// target, Pause and Play on all. The tweens are stepped by Time.deltaTime in the Update of a MonoBehaviour
// on a DontDestroyOnLoad GameObject made on first use; a tween whose target is a destroyed Object is dropped.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		static readonly List<Tweener> mTweens = new List<Tweener>();
		static HOTweenRunner mRunner;

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			EnsureRunner();
			Tweener tweener = new Tweener(p_target, p_duration, p_parms);
			mTweens.Add(tweener);
			return tweener;
		}

		public static int Kill(object p_target)
		{
			int count = 0;
			foreach (Tweener t in mTweens.ToArray())
			{
				if (ReferenceEquals(t.target, p_target))
				{
					t.Kill();
					count++;
				}
			}
			return count;
		}

		public static int Pause()
		{
			foreach (Tweener t in mTweens) t.Pause();
			return mTweens.Count;
		}

		public static int Play()
		{
			foreach (Tweener t in mTweens) t.Play();
			return mTweens.Count;
		}

		internal static void Remove(Tweener tweener)
		{
			mTweens.Remove(tweener);
		}

		static void EnsureRunner()
		{
			if (mRunner != null) return;
			GameObject go = new GameObject("HOTween");
			Object.DontDestroyOnLoad(go);
			mRunner = go.AddComponent<HOTweenRunner>();
		}

		internal static void Step(float deltaTime)
		{
			foreach (Tweener t in mTweens.ToArray())
			{
				if (t.destroyed) continue;
				Object uo = t.target as Object;
				if (t.target == null || (uo is Object && uo == null))
				{
					t.Kill();
					continue;
				}
				bool running;
				try
				{
					running = t.Step(deltaTime);
				}
				catch (System.Exception e)
				{
					Debug.LogException(e);
					running = false;
				}
				if (!running) mTweens.Remove(t);
			}
		}

		internal static void RunnerDestroyed(HOTweenRunner runner)
		{
			if (!ReferenceEquals(mRunner, runner)) return;
			mRunner = null;
			mTweens.Clear();
		}
	}

	// The stepper: its Update moves every tween by this frame's Time.deltaTime.
	public class HOTweenRunner : MonoBehaviour
	{
		void Update()
		{
			HOTween.Step(Time.deltaTime);
		}

		void OnDestroy()
		{
			HOTween.RunnerDestroyed(this);
		}
	}
}
