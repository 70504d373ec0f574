/*
 * Timed treasure-box monster. Once initialised, it switches between two effects every 20 seconds
 * and counts down sec once per second, except while the game is paused, showing the time left in
 * the skill label. Running out recycles it and being killed plays an effect; both paths raise
 * Level_Normal's box counter.
 */
using UnityEngine;

public class BoxMonster : MonsterEntity
{
	public int sec = 40;
	public GameObject fx1;
	public GameObject fx2;

	public override void InitMonster()
	{
		base.InitMonster();
		this.InvokeRepeating("ChangeFx", 0, 20);
		this.InvokeRepeating("CountTime", 0, 1);
	}

	/// <summary>
	/// 改变特效
	/// </summary>
	void ChangeFx()
	{
		if (fx2.activeSelf)
		{
			fx2.SetActive(false);
			fx1.SetActive(true);
		}
		else
		{
			fx2.SetActive(true);
			fx1.SetActive(false);
		}
	}

	/// <summary>
	/// 计时
	/// </summary>
	void CountTime()
	{
		if (StaticFuns.isPause)
		{
			return;
		}
		sec--;
		lbSkillName.text = FormateHelper.GetFormatedTimeValue(sec, true, false, true);
		// sec drops by one from a positive start, so it hits exactly 0.
		if (sec == 0)
		{
			OnMonsterRecycle();
			Level_Normal.Instance.HadKilledBoxCount++;
		}
	}

	public override void PlayDeath()
	{
		base.PlayDeath();
		Level_Normal.Instance.HadKilledBoxCount++;
		#region 播放特效

		GameObject fx = Factory_Objs.CreateEffect("baoqian", this.transform);
		fx.transform.localPosition = Vector3.zero;
		fx.SetActive(true);
		#endregion  


	}

	protected override void Invoke_Recycle()
	{
		// Stops both repeating invokes and destroys the object instead of pooling it.
		CancelInvoke();
		StopAllCoroutines();
		Destroy(gameObject);
	}
}
