/*
 * Fills one row of a ranking list: the rank as a number or a top-three sprite, the avatar, the
 * name, the score and, for stage rankings, the diamond and gold award for that rank. UI_Rank calls
 * RefreshWithData for each row it shows. The static UI_Rank.rankType decides whether the award
 * block appears and how the score is worded. The row listens for pay events to show a VIP tag, and
 * tapping the row opens the VIP screen only while that tag is visible.
 */
using UnityEngine;
using System;

public class UI_Item : MonoBehaviour
{
	public UILabel noLabel;

	public UITexture head;

	public UILabel userName;

	public UITexture bg;

	public UISprite num;
	
	public UILabel scroreLb;
	
	public UITexture myselfTx;
	
	public UILabel diamondLb;
	
	public UILabel goldLb;
	
	public GameObject awardObj;
	
	public GameObject vipTag;
	
	/// <summary>
	/// Avatar texture captured in Awake. RefreshWithData puts it back for each new user, so a
	/// reused row does not keep the previous user's picture.
	/// </summary>
	Texture originalhead;

	KTUser curUser;

	void Awake()
	{
		if (head!=num)
			originalhead = head.mainTexture;
		if (UI_Rank.rankType == RankType.WorldStageRank || UI_Rank.rankType == RankType.MyStageRank)
		{
			awardObj.SetActive(true);
		}
		else
		{
			awardObj.SetActive(false);
		}
		
		if (awardObj.activeSelf)
		{
            // Before any data arrives, the rank is parsed from the GameObject name. A name that
            // does not parse gives -1, which falls through to the lowest award of 1 diamond and
            // 100 gold.
            diamondLb.text = "+" + GetRewardDiamondByRank(typeParser.doubleParse(gameObject.name, -1));
            goldLb.text = "+" + GetRewardGoldByRank(typeParser.doubleParse(gameObject.name, -1));
		}
		
		vipTag.SetActive(false);
		
		bg.color = Color.green;
		
		UI_Event.Reg_Btn(gameObject, this, "GOVIP");
	}
	
	void Start()
	{
		// Registered here and removed in OnDestroy with the same handler and event names.
		EventListener.Instance.RegistEventListener("EventGotPayUsers", this.RefreshVIP);
		EventListener.Instance.RegistEventListener("EventPayMoney", this.RefreshVIP);
	}
	
	void OnDestroy()
	{
		EventListener.Instance.UnregistEventListener("EventGotPayUsers", this.RefreshVIP);
		EventListener.Instance.UnregistEventListener("EventPayMoney", this.RefreshVIP);
	}
    /// <summary>
    /// Ranks 1 to 10 have fixed values, ranks above 10 up to 20 give 3, and anything else gives 1,
    /// including 0, negatives and fractions below 1. For example, rank 12 gives 3 and rank 25 gives
    /// 1.
    /// </summary>
    int GetRewardDiamondByRank(double rank)
    {
        if (rank == 1)
        {
            return 20;
        }
        if (rank == 2)
        {
            return 16;
        }
        if (rank == 3)
        {
            return 14;
        }
        if (rank == 4)
        {
            return 10;
        }
        if (rank == 5)
        {
            return 8;
        }
        if (rank == 6)
        {
            return 6;
        }
        if (rank == 7)
        {
            return 5;
        }
        if (rank == 8)
        {
            return 5;
        }
        if (rank == 9)
        {
            return 4;
        }
        if (rank == 10)
        {
            return 4;
        }
        if (rank > 10 && rank <= 15)
        {
            return 3;
        }
        if (rank > 15 && rank <= 20)
        {
            return 3;
        }
        return 1;
    }

    /// <summary>
    /// Uses the same bands as the diamond table: rank 1 gives 600, ranks 11 to 15 give 180, ranks
    /// 16 to 20 give 150 and anything else gives 100.
    /// </summary>
    int GetRewardGoldByRank(double rank)
    {
        if (rank == 1)
        {
            return 600;
        }
        if (rank == 2)
        {
            return 450;
        }
        if (rank == 3)
        {
            return 400;
        }
        if (rank == 4)
        {
            return 300;
        }
        if (rank == 5)
        {
            return 300;
        }
        if (rank == 6)
        {
            return 300;
        }
        if (rank == 7)
        {
            return 280;
        }
        if (rank == 8)
        {
            return 250;
        }
        if (rank == 9)
        {
            return 240;
        }
        if (rank == 10)
        {
            return 200;
        }
        if (rank > 10 && rank <= 15)
        {
            return 180;
        }
        if (rank > 15 && rank <= 20)
        {
            return 150;
        }
        return 100;
    }

	
	public void RefreshWithData(KTUser user)
	{
        if (user == null)
        {
            return;
        }
        this.curUser = user;
		noLabel.text = user.rank.ToString();
		
		// set head
		if (!string.IsNullOrEmpty(user.headerUrl))
		{
            // The "_50x50" suffix is appended to the URL. WWWCallB swaps the texture only when a
            // texture came back, so a failed request leaves the default avatar in place.
            WWWHelper.Instance.CreateWWW(user.headerUrl + "_50x50", WWWCallB);

		}
		
		
		// set name
		userName.text = user.nickname;
		
		head.mainTexture = originalhead;
		// 如果是自己，变色
		string myUserId = string.Empty;
		if (KTAccountManager.IsLoggedIn())
		{
			KTUser account = KTAccountManager.CurrentAccount();
			myUserId = account.userId;
		}
		// The player's own row gets a red background and the myself marker. RefreshVIP reads that
		// marker's active state.
		if (myUserId == user.userId)
		{
			bg.color = Color.red;
			myselfTx.gameObject.SetActive (true);
		}
		else
		{
			bg.color = Color.green;
			myselfTx.gameObject.SetActive (false);
		}
		// set no and score
		if (user.rank <= 3)
		{
			// Ranks 1 to 3 show a sprite named "No" plus the rank in place of the number label.
			num.spriteName = "No" + user.rank;
			num.gameObject.SetActive (true);
			noLabel.gameObject.SetActive (false);
		}
		else
		{
			num.gameObject.SetActive (false);
			noLabel.gameObject.SetActive (true);
		}
		
		if (UI_Rank.rankType == RankType.WorldGoldRank ||
						UI_Rank.rankType == RankType.MyGoldRank)
		{
			// Gold rankings prefix the score with the localized "Killed" text, while other types
			// show the raw score string.
			scroreLb.text = string.Format ("{0}{1}", Localization.Get("Killed"), user.score);
		}
		else
		{
			scroreLb.text = user.score;
		}
		
		if (awardObj.activeSelf)
		{
            // Recomputed with the real rank, replacing the values derived from the name in Awake.
            diamondLb.text = "+" + GetRewardDiamondByRank(user.rank);
            goldLb.text = "+" + GetRewardGoldByRank(user.rank);
		}
		
		RefreshVIP ();
	}
	
	void WWWCallB(WWW www)
	{
		if (www != null && www.texture != null)
		{
			head.mainTexture = www.texture;
			head.enabled = false;
			head.enabled = true;
			www.Dispose();
		}
	}
	
	/// <summary>
	/// Does nothing while ParamDefs.ShouldShowVIPRank is off. For the player's own row the paid
	/// amount is checked first, but once a user is set, the VIP list result replaces it. A VIP row
	/// that is not the player's turns white; a non-VIP row keeps its colour.
	/// </summary>
	void RefreshVIP(EventBase eb = null)
	{
		if (!ParamDefs.ShouldShowVIPRank) return;
		
		bool shouldShowVip = false;
		if (myselfTx.gameObject.activeSelf)
		{
			shouldShowVip = AGameClient.Instance.myAvatar.PayedMoney > 0 ? true : false;
		}
		if (curUser != null)
		{
			shouldShowVip = StaticFuns.VIPUSerList.Contains (curUser.userId) ? true : false;
		}
		
		if (shouldShowVip)
		{
			vipTag.SetActive (true);
			if (!myselfTx.gameObject.activeSelf)
				bg.color = Color.white;
		}
		else
		vipTag.SetActive (false);
	}
	
	void GOVIP()
	{
		if (vipTag.activeSelf)
			Factory_UI.CreateUI(ENUM_UI.VIP,null);
	}
}

public enum RankType
{
    MyStageRank,
    WorldStageRank,
    MyLvRank,
    WorldLvRan,
    MyGoldRank,
    WorldGoldRank
}
