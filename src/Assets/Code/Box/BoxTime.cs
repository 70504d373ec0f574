/*
 * Singleton treasure box. Show spins it 1080° and drops it 5 units over 5 seconds with HOTween,
 * and the countdown starts only when that tween completes. The countdown stays frozen while
 * isWaitingForRun is true, until RealShow clears it, and while paused. At zero, Close removes the
 * top sign and destroys the box. Each gold entity that hits the box adds 2 gold.
 */
using UnityEngine;
using Holoville.HOTween;

public class BoxTime : Bodybase
{
    public int sec;
    public TextMesh tx;
    public GameObject fx1;
    public GameObject fx2;
    public GameObject tempSign; //存储的顶部提示单元

	public bool isWaitingForRun = false;

    #region 实现单例
    static BoxTime mInstance = null;
    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        mInstance = null;
    }
    #endregion

    public static BoxTime Instance
    {
        get
        {
            return mInstance;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
        //自身旋转
		isWaitingForRun = true;
        // Killing earlier tweens on this transform keeps two spins from overlapping.
        HOTween.Kill(transform);
        TweenParms parms = new TweenParms();
        parms.OnComplete(OnComplete);
        float toRotation = 720 + 360;

        // The true flag makes these values relative offsets, added to the current rotation and
        // position.
        parms.Prop("rotation", new Vector3(0, toRotation, 0), true);
        parms.Prop("position", new Vector3(0, -5f, 0), true);
        parms.Ease(EaseType.EaseInOutQuad);

        HOTween.To(transform, 5f, parms);

        tx.text = FormateHelper.GetFormatedTimeValue(sec, true, false, true);

        // Clears any earlier ChangeFx or CountTime repeats before the effect toggle restarts.
        CancelInvoke();
        InvokeRepeating("ChangeFx", 0, 20);

		if (UI_Gold.Instance != null)
		{
			tempSign = UI_Gold.Instance.signShowControl.AddSign(Localization.Get("Treasuretime"), false);
		}
    }

	//真正的开始倒计时
	public void RealShow()
	{
		isWaitingForRun = false;
	}

    void OnComplete()
    {
        InvokeRepeating("CountTime", 0, 1);
    }

	public void Close()
	{
		isWaitingForRun = false;
		if (tempSign != null)
		{
			if (UI_Gold.Instance != null)
			{
				UI_Gold.Instance.signShowControl.DeleteSign(tempSign);
			}
		}
		Destroy(gameObject);
		StaticFuns.GCOperation();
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
		if(isWaitingForRun)
		{
			return;
		}
        sec-- ;
        tx.text = FormateHelper.GetFormatedTimeValue(sec, true, false, true);
        if (sec == 0)
        {	
            Close();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (null == collision.gameObject)
        {
            return;
        }
        GoldEntity goldTemp = collision.gameObject.GetComponent<GoldEntity>();
        if (null == goldTemp)
        {
            return;
        }

		// The flag makes each gold entity pay out only once.
		if (goldTemp.hadAttacked)
		{
			return;
		}
		goldTemp.hadAttacked = true;

        PlayBeat(-1, 1.25f);

        #region 播放特效

        GameObject fx = Factory_Objs.CreateEffect("baoqian", transform);
        fx.transform.localPosition = Vector3.zero;
        fx.SetActive(true);
        #endregion

        //实际增加金币
        if (UI_Gold.Instance != null)
        {
            // Adds 2 gold with income weighting, and only when UI_Gold exists.
            AClientApis.AddGold(2);
            UI_Gold.Instance.CreateBoxCoinLabTxt(transform.position, string.Format(Localization.Get("CoinAdd1"), 2));
        }
    }
}
