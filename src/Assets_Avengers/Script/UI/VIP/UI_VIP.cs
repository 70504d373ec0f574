/*
 * Shows the player's current VIP level and total paid amount, and updates the label on each
 * EventPayMoney until destroyed. On open it scrolls to a fixed offset per VIP level: levels 4 and
 * 5 share one offset, and levels outside 1–5 stay at 0.
 */
using UnityEngine;

public class UI_VIP : UI_Base {

    public GameObject btnClose;

    public UILabel lbCurVIp;

    public UIScrollView scrollView;

    private void Start()
    {
        UI_Event.Reg_Btn(btnClose, this, "OnCloseUI" );
        EventListener.Instance.RegistEventListener("EventPayMoney", RefreshVIP);
        RefreshVIP();

        scrollView.ResetPosition();
        int curVip = StaticFuns.CurVIPLv;
        float y = 0;
        switch (curVip)
        {
            case 1: y = 0; break;
            case 2: y = 0.66f; break;
            case 3: y = 1.29f; break;
            case 4: y = 1.87f; break;
            case 5: y = 1.87f; break;
            default:break;
        }
        scrollView.MoveAbsolute(new Vector3(0, y, 0));
    }

    void OnDestroy()
    {
        EventListener.Instance.UnregistEventListener("EventPayMoney", RefreshVIP);
    }

    /// <summary>
    /// The default null lets Start call it directly as well as through the event.
    /// </summary>
    void RefreshVIP(EventBase eb = null)
    {
        lbCurVIp.text = string.Format(Localization.Get("lbCurVip"), StaticFuns.CurVIPLv, AGameClient.Instance.myAvatar.PayedMoney);
    }
}
