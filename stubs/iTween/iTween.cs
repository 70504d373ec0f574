// Stand-in for iTween: FadeTo (the alpha of the GameObject's renderers' material colours), PunchScale (the scale
// kicked by an amount and wobbling back to where it was) and ShakePosition (the local position jolted at
// random within an amount, settling back), each run by an iTween component added to the GameObject and
// stepped in its own Update by Time.deltaTime. A new tween of the same kind on a GameObject replaces the
// running one, keeping its starting point.
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind
	{
		FadeTo,
		PunchScale,
		ShakePosition,
	}

	Kind mKind;
	float mTime;
	float mElapsed;
	Vector3 mAmount;
	Vector3 mOriginal;
	float[] mAlphaFrom;
	float mAlphaTo;

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		iTween tween = Launch(target, Kind.FadeTo, time);
		Renderer[] renderers = target.GetComponentsInChildren<Renderer>();
		tween.mAlphaFrom = new float[renderers.Length];
		for (int i = 0; i < renderers.Length; i++) tween.mAlphaFrom[i] = renderers[i].material.color.a;
		tween.mAlphaTo = alpha;
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		iTween tween = Launch(target, Kind.PunchScale, time);
		tween.mAmount = amount;
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		iTween tween = Launch(target, Kind.ShakePosition, time);
		tween.mAmount = amount;
	}

	static iTween Launch(GameObject target, Kind kind, float time)
	{
		Vector3 original = kind == Kind.PunchScale ? target.transform.localScale : target.transform.localPosition;
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.mKind != kind || running.mElapsed >= running.mTime) continue;
			original = running.mOriginal;
			running.mElapsed = running.mTime;
			Destroy(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.mKind = kind;
		tween.mTime = time;
		tween.mOriginal = original;
		return tween;
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
		switch (mKind)
		{
			case Kind.FadeTo:
				Renderer[] renderers = GetComponentsInChildren<Renderer>();
				for (int i = 0; i < renderers.Length && i < mAlphaFrom.Length; i++)
				{
					Color c = renderers[i].material.color;
					c.a = Mathf.Lerp(mAlphaFrom[i], mAlphaTo, t);
					renderers[i].material.color = c;
				}
				break;
			case Kind.PunchScale:
				// a damped wobble: kicked out by the amount, back to the original scale at the end
				float wobble = Mathf.Sin(t * Mathf.PI * 4f) * (1f - t);
				transform.localScale = t < 1f ? mOriginal + mAmount * wobble : mOriginal;
				break;
			case Kind.ShakePosition:
				Vector3 jolt = new Vector3(Random.Range(-mAmount.x, mAmount.x), Random.Range(-mAmount.y, mAmount.y), Random.Range(-mAmount.z, mAmount.z));
				transform.localPosition = t < 1f ? mOriginal + jolt * (1f - t) : mOriginal;
				break;
		}
		if (t >= 1f) Destroy(this);
	}
}
