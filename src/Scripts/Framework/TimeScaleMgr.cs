/*
 * Sets Time.timeScale and puts it back to 1 after a span counted in real seconds, so the slowdown
 * does not stretch its own wait.
 */
using UnityEngine;

/// <summary>
/// 慢动作:改变时间缩放,一段时间后恢复
/// </summary>
public class TimeScaleMgr : MonoBehaviour
{
	private static TimeScaleMgr instance;
	public static TimeScaleMgr Instance
	{
		get { return instance; }
	}

	private float restoreTime = -1;//恢复的时间(不受缩放影响)

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void SetTimeScale(float scale, float seconds)
	{
		Time.timeScale = scale;
		restoreTime = Time.realtimeSinceStartup + seconds;
	}

	void Update()
	{
		// -1 means there is nothing to restore, and a later SetTimeScale replaces any pending
		// restore time.
		if (restoreTime >= 0 && Time.realtimeSinceStartup >= restoreTime)
		{
			restoreTime = -1;
			Time.timeScale = 1;
		}
	}
}
