/*
 * Renders one buyable shop entry. RefreshUIWithData writes a ShopData record into the sprite and
 * labels and keeps it. Buy passes that record's price, description and id to the SDK purchase
 * call. A listener for EventPayMoney, added in Start and removed in OnDestroy, redraws the cell
 * when the paid id matches its record.
 */
using UnityEngine;

public class UI_ShopCell : MonoBehaviour {

    public UISprite typeSp;
    public UILabel typeCountLb;
    public UILabel desLb;
    public UILabel costLb;
    public UILabel originalLb;
    public UILabel donateLb;
    public UILabel donateTipLb;

    public GameObject buyBtn1;
    public GameObject buyBtn2;
    public GameObject saleTip;
    public UILabel lbSale;


    /// <summary>
    /// Holds the last record drawn and is null until RefreshUIWithData runs; PayedRefresh checks
    /// for null, and Buy expects the field to be set.
    /// </summary>
    ShopData shopData;

	// Use this for initialization
	void Start () {
        UI_Event.Reg_Btn(buyBtn1, this, "Buy");
        UI_Event.Reg_Btn(buyBtn2, this, "Buy");

        EventListener.Instance.RegistEventListener("EventPayMoney", PayedRefresh);
    }

    void OnDestroy()
    {
        EventListener.Instance.UnregistEventListener("EventPayMoney", PayedRefresh);
    }

    public void PayedRefresh(EventBase eb)
    {
        if (eb != null && eb.eventValue != null)
        {
            // The event value is unboxed as an int product id. Redrawing checks the first-purchase
            // bonus against hadPayedPdList again.
            int payId = (int)eb.eventValue;
            if (shopData != null && payId == shopData.id)
            {
                RefreshUIWithData(shopData);               
            }
        }     
    }

    public void RefreshUIWithData(ShopData _shopData)
    {
      
        shopData = _shopData;
        if (shopData.type == ShopType.Diamond)
        {
            typeSp.spriteName = "icon_diamond";
        }
        else
        {
            typeSp.spriteName = "icon_gold";
        }
        typeCountLb.text = "x" + shopData.count.ToString();
        desLb.text = shopData.description;
        // Only the exact language name "English" gets a dollar sign; every other language shows ￥,
        // so a price of 6 displays as ￥6.
        if (Localization.language == "English")
        {
            costLb.text = "$" + shopData.price;
        }
        else
        {
            costLb.text = "￥" + shopData.price;
        }
        originalLb.text = shopData.count.ToString();
        // The bonus shows only when the entry has a positive donateCount and its id is not yet in
        // the avatar's paid-product list. Otherwise the bonus labels are blanked and the sale tip
        // is hidden.
        if (shopData.donateCount > 0
            && !AGameClient.Instance.myAvatar.hadPayedPdList.Contains(shopData.id))
        {
            donateLb.text = "+" + shopData.donateCount.ToString();
            donateTipLb.text = string.Format(Localization.Get("FirstReward"), shopData.donateTip);
            saleTip.SetActive(true);
            lbSale.text = string.Format(Localization.Get("song"), shopData.donateTip);
        }
        else
        {
            donateLb.text = string.Empty;
            donateTipLb.text = string.Empty;
            saleTip.SetActive(false);
        }

    }

    public void Buy() {
        Util_SDK.SDKBuy(shopData.price, shopData.description, shopData.id.ToString());
    }
}
