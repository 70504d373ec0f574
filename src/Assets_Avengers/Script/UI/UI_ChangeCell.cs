/*
 * Turns diamonds into items or gold for one shop cell, and the cell's GameObject name, parsed as
 * an integer, selects which exchange applies. Buy checks the balance and opens a two-button
 * confirmation whose confirm action calls SureExchange by name. SureExchange checks the balance
 * again, adds the items, subtracts the diamonds, shows a success tip and reports the purchase to
 * TalkingDataMgr. When diamonds are short, either method calls UI_Shop.SetDefaultIndex(0) instead,
 * which switches the shop to its diamond toggle.
 */
using UnityEngine;

public class UI_ChangeCell : MonoBehaviour {

    public GameObject buyBtn;

	// Use this for initialization
	void Start () {
        UI_Event.Reg_Btn(buyBtn, this, "Buy");
	}

    private void Buy()
    {
        // The object name must parse to 0–8. Any other value matches no case, and the button does
        // nothing.
        int typeId = typeParser.intParse(gameObject.name);
        switch (typeId)
        {
            // Each case follows the same pattern. Buy requires Diamond to be at least the cost,
            // then formats ExChangeTip with the cost, the amount received and a localized item
            // name. Here that is 40 diamonds for 1 of exchange0.
            case 0:
                if (AGameClient.Instance.myAvatar.Diamond < 40)
                {
                    // Not enough diamonds: no dialog opens. The shop is switched to its diamond
                    // toggle, and the method returns.
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                // The confirmation names this component and the method "SureExchange", so the
                // exchange only happens if the player confirms. The two trailing strings are the
                // Cancel and OK captions.
                StaticFuns.CreateTwoTip(
                    string.Format(Localization.Get("ExChangeTip"),
                    40, 1,Localization.Get("exchange0")), this,"SureExchange",Localization.Get("Cancel"),Localization.Get("OK"));
                break;
            case 1:
                if (AGameClient.Instance.myAvatar.Diamond < 9)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                StaticFuns.CreateTwoTip(
                  string.Format(Localization.Get("ExChangeTip"),
                  9, 12, Localization.Get("exchange1")), this
                    , "SureExchange", Localization.Get("Cancel"), Localization.Get("OK"));
                break;
            case 2:
                if (AGameClient.Instance.myAvatar.Diamond < 18)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                StaticFuns.CreateTwoTip(
                   string.Format(Localization.Get("ExChangeTip"),
                   18, 600, Localization.Get("exchange2")), this,
                   "SureExchange", Localization.Get("Cancel"), Localization.Get("OK"));
                break;
            case 3:
                if (AGameClient.Instance.myAvatar.Diamond < 80)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                StaticFuns.CreateTwoTip(
                   string.Format(Localization.Get("ExChangeTip"),
                   80, 3000, Localization.Get("exchange2")), this,
                   "SureExchange", Localization.Get("Cancel"), Localization.Get("OK"));
                break;
            case 4:
                if (AGameClient.Instance.myAvatar.Diamond < 350)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                StaticFuns.CreateTwoTip(
                    string.Format(Localization.Get("ExChangeTip"),
                    350, 15000, Localization.Get("exchange2")), this,
                    "SureExchange", Localization.Get("Cancel"), Localization.Get("OK"));
                break;
            case 5:
                if (AGameClient.Instance.myAvatar.Diamond < 9)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                StaticFuns.CreateTwoTip(
                    string.Format(Localization.Get("ExChangeTip"),
                    9, 8, Localization.Get("exchange3")), this,
                    "SureExchange", Localization.Get("Cancel"), Localization.Get("OK"));
                break;
            case 6:
                if (AGameClient.Instance.myAvatar.Diamond < 9)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                StaticFuns.CreateTwoTip(
                    string.Format(Localization.Get("ExChangeTip"),
                    9, 8, Localization.Get("exchange4")), this,
                    "SureExchange", Localization.Get("Cancel"), Localization.Get("OK"));
                break;
            case 7:
                if (AGameClient.Instance.myAvatar.Diamond < 9)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                StaticFuns.CreateTwoTip(
                    string.Format(Localization.Get("ExChangeTip"),
                    9, 10, Localization.Get("exchange5")), this,
                    "SureExchange", Localization.Get("Cancel"), Localization.Get("OK"));
                break;
            // Case 8 is a real-money purchase, not a diamond exchange. It skips the balance check
            // and has no case in SureExchange.
            case 8:
                // Takes the first Gold-type shop entry. If that list is empty, the [0] index
                // throws.
                ShopData sd = Excel_Base<Excel_Shop>.Instance.GetShopListByType(ShopType.Gold)[0];
                Util_SDK.SDKBuy(sd.price, sd.description, sd.id.ToString());
                break;
           
        }
    }

    /// <summary>
    /// Runs from the confirmation dialog. It selects the case from the object name again, using the
    /// same numbering and costs as Buy.
    /// </summary>
    private void SureExchange()
    {
        int typeId = typeParser.intParse(gameObject.name);
        switch (typeId)
        {
            case 0:
                // The balance is checked again at confirmation time. If diamonds dropped after the
                // dialog opened, nothing is granted and the shop switches to its diamond toggle.
                if (AGameClient.Instance.myAvatar.Diamond < 40)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                // Grants 14 each of four item ids before charging. For example, a balance of 100
                // ends at 60 after AddDiamond(-40).
                StaticFuns.AddItemById(5,14, true);
                StaticFuns.AddItemById(3, 14, true);
                StaticFuns.AddItemById(2, 14, true);
                StaticFuns.AddItemById(4, 14, true);

                // Diamonds are subtracted through AddDiamond with a negative amount, after the
                // items are added.
                AClientApis.AddDiamond(-40);
                StaticFuns.CreateTip(Localization.Get("ExChangeOk"));
                TalkingDataMgr.BuyProduct("SuperLibao", 1, 40);
                break;
            case 1:
                if (AGameClient.Instance.myAvatar.Diamond < 9)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                StaticFuns.AddItemById(5, 12, true);

                AClientApis.AddDiamond(-9);
                StaticFuns.CreateTip(Localization.Get("ExChangeOk"));
                TalkingDataMgr.BuyProduct(ENUM_Item.PickMonster.ToString(), 12, 0.75);
                break;
            case 2:
                if (AGameClient.Instance.myAvatar.Diamond < 18)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }
                // Gold exchanges add item id 1 with false as the third argument, while item
                // exchanges pass true.
                StaticFuns.AddItemById(1, 600, false);

                AClientApis.AddDiamond(-18);
                StaticFuns.CreateTip(Localization.Get("ExChangeOk"));
                TalkingDataMgr.BuyProduct("Gold", 600, 0.03f);

                // Flags the 18-diamond gold exchange as used. RefreshFx shows btnFx only while
                // this flag is 0 and Diamond ≥ 18, so the highlight is hidden from now on.
                AGameClient.Instance.myAvatar.HadExchangeGold = 1;
                // The shop may be closed, so its Instance is checked before the refresh.
                if (UI_Shop.Instance != null)
                {
                    UI_Shop.Instance.RefreshFx();
                }
                break;
            case 3:
                if (AGameClient.Instance.myAvatar.Diamond < 80)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }

                // The 3000 and 15000 gold exchanges only add gold and deduct diamonds; they leave
                // HadExchangeGold unchanged.
                StaticFuns.AddItemById(1, 3000, false);

                AClientApis.AddDiamond(-80);

                StaticFuns.CreateTip(Localization.Get("ExChangeOk"));
                TalkingDataMgr.BuyProduct("Gold", 3000, 0.02666666731238365);

                break;
            case 4:
                if (AGameClient.Instance.myAvatar.Diamond < 350)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }

                StaticFuns.AddItemById(1, 15000, false);

                AClientApis.AddDiamond(-350);

                StaticFuns.CreateTip(Localization.Get("ExChangeOk"));
                TalkingDataMgr.BuyProduct("Gold", 15000, 0.023333333432674408);
                break;

            case 5:
                if (AGameClient.Instance.myAvatar.Diamond < 9)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }

                StaticFuns.AddItemById(2, 8, true);

                AClientApis.AddDiamond(-9);
                StaticFuns.CreateTip(Localization.Get("ExChangeOk"));
                TalkingDataMgr.BuyProduct(ENUM_Item.Vibration.ToString(), 8, 1.125);

                break;
            case 6:
                if (AGameClient.Instance.myAvatar.Diamond < 9)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }

                StaticFuns.AddItemById(3, 8, true);
                AClientApis.AddDiamond(-9);
                StaticFuns.CreateTip(Localization.Get("ExChangeOk"));
                TalkingDataMgr.BuyProduct(ENUM_Item.PushLong.ToString(), 8, 1.125);

                break;
            case 7:
                if (AGameClient.Instance.myAvatar.Diamond < 9)
                {
                    UI_Shop.Instance.SetDefaultIndex(0);
                    return;
                }

                StaticFuns.AddItemById(4, 10, true);
                AClientApis.AddDiamond(-9);
                StaticFuns.CreateTip(Localization.Get("ExChangeOk"));
                TalkingDataMgr.BuyProduct(ENUM_Item.WallUp.ToString(), 10, 0.8999999761581421f);
                break;
            
        }
       
    }
}
