// Stand-in for NGUI 3's UIScrollView: the scrolled content is this object's children; ResetPosition puts the
// view back where it started, MoveAbsolute shifts it by the given amount.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	bool mStartKept;
	Vector3 mStartPos;

	void Awake()
	{
		KeepStart();
	}

	void KeepStart()
	{
		if (mStartKept) return;
		mStartKept = true;
		mStartPos = transform.localPosition;
	}

	public void ResetPosition()
	{
		KeepStart();
		transform.localPosition = mStartPos;
	}

	public void MoveAbsolute(Vector3 absolute)
	{
		KeepStart();
		transform.localPosition = transform.localPosition + absolute;
	}
}
