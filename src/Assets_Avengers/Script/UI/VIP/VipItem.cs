/*
 * Shows how much more a player must pay for one VIP tier, and its pay button opens the shop on the
 * diamond tab. The label is recomputed at start and on each EventPayMoney until destroyed.
 */
using UnityEngine;

public class VipItem : MonoBehaviour {

    public GameObject btnPay;

    public UILabel lbshouldPay;

	// Use this for initialization
	void Start () {
        UI_Event.Reg_Btn(btnPay, this, "GoPay");
        EventListener.Instance.RegistEventListener("EventPayMoney", RefreshVIP);

        RefreshVIP();
	}

    void OnDestroy()
    {
        EventListener.Instance.UnregistEventListener("EventPayMoney", RefreshVIP);
    }

    private void GoPay()
    {
        // Setting the static index before creating the shop makes the shop's Start select
        // diamondToggle.
        UI_Shop.defaultIndex = 0;
        Factory_UI.CreateUI(ENUM_UI.Shop);
    }

    private void RefreshVIP(EventBase eb = null)
    {
        // The object name is parsed as the threshold number. For example, a name of 30 with 12
        // paid shows 18.
        int vipLv = typeParser.intParse(gameObject.name);
        float needPay = vipLv - AGameClient.Instance.myAvatar.PayedMoney;

        // A negative remainder hides the label. Exactly 0 still shows with 0.
        if (needPay < 0)
        {
            lbshouldPay.gameObject.SetActive(false);
        }
        else
        {
            lbshouldPay.text = string.Format(Localization.Get("lbShouldPay"), needPay);
        }
        
    }

}
