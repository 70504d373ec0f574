/*
 * Keeps running coin income and expenditure counters, loaded from the avatar on Start and written
 * back by IncomeAndExpenditureSave. GetGameWeight turns them into a factor between 0.5 and 1,
 * fixed at 1 up to chapter 7. Instance is only set between Start and OnDestroy.
 */
using UnityEngine;

public class GameWeight : MonoBehaviour {

    private static GameWeight _instance;

     //金币获取量初始化1,避免权重出问题,权重0.5-1之间;
    private float income = 1;
    //金币消耗
    private float expenditure = 1;
    //游戏权重比;
    private float weight = 1;

    public static GameWeight Instance
    {
        get
        {
            return _instance;
        }
    }

    void Start()
    {
        _instance = this;

        // A stored -1 means nothing was saved, so the default of 1 is kept.
        if (AGameClient.Instance.myAvatar.playerIncome != -1)
        {
            income = AGameClient.Instance.myAvatar.playerIncome;
        }
        if (AGameClient.Instance.myAvatar.playerExpenditure != -1)
        {
            expenditure = AGameClient.Instance.myAvatar.playerExpenditure;
        }

    }

    //收入金币;
    public void GameIncome(int num)
    {
        income = income + num;
    }

    //支出金币
    public void GameExpenditure(int num)
    {
        // Expenditure goes down as coins are spent.
        expenditure = expenditure - num;
    }

    //退出游戏时保存;
    public void IncomeAndExpenditureSave()
    {
        AGameClient.Instance.myAvatar.playerIncome = income;
        AGameClient.Instance.myAvatar.playerExpenditure = expenditure;
    }
    public void GameWeghtClear()
    {
        expenditure = 1;
        income = 1;
    }
    #region 获得游戏权重参数

    /// <summary>
    /// 获得游戏权重参数
    /// </summary>
    public float GetGameWeight()
    {
        // Large drift resets the counters, e.g. income 150 and expenditure 40 gives a gap of 110,
        // so they become 50 and 1.
        if (income - expenditure >= 100 || income + expenditure > 400)
        {
            expenditure = 1;
            income = 50;
        }
        //大于7章，计算资源权重参数;
        if (AClientApis.GetCurChapter() <= 7)
        {
            weight = 1;
        }
        else
        {
            // Example: expenditure 30 over income 50 gives 0.6. Right after a reset, 1/50 = 0.02
            // is clamped up to 0.5.
            weight = expenditure / income;
        }
        if (weight < 0.5f)
        {
            weight = 0.5f;
        }
        else if (weight > 1)
        {
            weight = 1;
        }
       
        DebugHelper.Log("当前产出:" + expenditure);
        DebugHelper.Log("当前收入:" + income);
        DebugHelper.Log("当前游戏权重:" + weight);
        return weight;
    }
    #endregion

    void OnDestroy()
    {
        _instance = null;
    }

}
