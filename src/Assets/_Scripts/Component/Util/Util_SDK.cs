/*
 * Connects the game to its SDKs. On Awake it stores itself as the static Instance, attaches the
 * TalkingDataMgr, ShareSDK, KTPlay and Util_AndroidSDK components, and starts the Android SDK.
 * Leaderboard reports and queries go through KTPlayLeaderboard only while KTPlay is enabled. Their
 * results come back to onLeaderboard, which closes the loading cover and passes the entries to
 * UI_Rank or fills StaticFuns.VIPUSerList. Login changes arrive in onAccountManager, which can
 * start the pay-rank fetch or a full report-and-refresh of the rank screen. Purchases start in the
 * static SDKBuy and are credited in SDKPayCallback from a "shopId#paytime" string, while sharing
 * and video viewing grant gold through tips that name GetShareReward or GetVedioReward.
 */
using UnityEngine;
using System.Collections;
using com.ktplay.open;
using System;
using cn.sharesdk.unity3d;

public class Util_SDK : MonoBehaviour
{

    public Util_SDK()
    {


    }
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so Instance is null before the component wakes and
	/// after it is destroyed.
	/// </summary>
	private static Util_SDK mInstance=null;
	public static Util_SDK Instance
	{
		get{
			return mInstance;
		}
	}
    void Awake()
    {
		// The singleton is assigned before any SDK component is added. Code reached during the
		// following steps can therefore already use Instance.
		mInstance = this;
        AddTalkingData();
        AddShareSDK();
        AddKTPlay();
		// The Android helper component is attached before SDKInit runs, and SDKInit forwards to
		// Util_AndroidSDK.AndInit.
		gameObject.AddComponent<Util_AndroidSDK>();
        SDKInit();
        
    }

	void OnDestroy()
	{
		// Removes the video listener that Start registered, so the event is no longer routed to
		// this destroyed component.
		mInstance = null;
		EventListener.Instance.UnregistEventListener ("EventShowedVedio", ShowedTheVedio);
	}
	
	/// <summary>
	/// This is the single gate for every KTPlay feature in this class. Reports, rank queries, login
	/// and interstitials all do nothing when KTPlay.IsEnabled() is false.
	/// </summary>
	public static bool shouldShowSNS
	{
		get{
			if(KTPlay.IsEnabled())
			{
				return true;
			}
			return false;
		}
	}

	void Start()
	{

		// Registered in Start rather than Awake and paired with the unregister in OnDestroy. Each
		// finished video then runs ShowedTheVedio once per live component.
		EventListener.Instance.RegistEventListener ("EventShowedVedio", ShowedTheVedio);
	}

    public void AddTalkingData()
    {
        gameObject.AddComponent<TalkingDataMgr>();
    }


    public void AddShareSDK()
    {

        // 添加 ShareSDK 消息代理
        gameObject.AddComponent<ShareSDK>();
        /**
         * ShareSDK的消息会以SendMessage的形式发至指定的Unity3D端对象
         * 默认的对象名称为 ShareSDKCallBack，当然也可以通过以下方法进行修改
         */
        ShareSDK.setCallbackObjectName("GameUIRoot");
        // Called after the ShareSDK component exists and after its callback target name has been
        // set.
        ShareSDK.open("YOUR_SHARESDK_APP_KEY");
    }


    public void AddKTPlay()
    {
        gameObject.AddComponent<KTPlay>();
        // All six KTPlay view, reward, activity, availability and deep-link callbacks share
        // onKTPlay, which tells them apart by the event type parsed from the string parameter.
        KTPlay.SetViewDidAppearCallback(this, onKTPlay);
        KTPlay.SetViewDidDisappearCallback(this, onKTPlay);
        KTPlay.SetDidDispatchRewardsCallback(this, onKTPlay);
        KTPlay.SetActivityStatusChangedCallback(this, onKTPlay);
        KTPlay.SetAvailabilityChangedCallback(this, onKTPlay);
        KTPlay.SetDeepLinkCallback(this, onKTPlay);
        // Login status changes go to onAccountManager, the same handler that ShowLoginView passes
        // for its result.
        KTAccountManager.SetLoginStatusChange(this, onAccountManager);
    }

    public void SendStageReport(int max)
    {
		if (shouldShowSNS) {
			// Each Send*Report method uses a fixed leaderboard id. This one uses "5", which
			// GetWorldRank and GetMyRank also choose when the rank type is neither a level nor a
			// gold type. The report result goes to onLeaderboard.
			KTPlayLeaderboard.ReportScore(max, "5", this, onLeaderboard);
		}
    }

    public void SendLevelReport(int max)
    {
		if (shouldShowSNS) {
			KTPlayLeaderboard.ReportScore(max, "6", this, onLeaderboard);
		}
    }

    public void SendGoldReport(int max)
    {
		if (shouldShowSNS) {
			KTPlayLeaderboard.ReportScore(max, "7", this, onLeaderboard);
		}
    }
    public void SendPayedMoneyReport(float max)
    {

        // Leaderboard scores are integers, so the amount is rounded up. For example, 12.3 becomes
        // 13 and 12.0 stays 12.
        int _max = Mathf.CeilToInt(max);

		// Nothing is reported until the avatar's recorded PayedMoney is above zero, even if the
		// argument is positive.
		if (shouldShowSNS && AGameClient.Instance.myAvatar.PayedMoney>0) {
			KTPlayLeaderboard.ReportScore (_max, "8", this, onLeaderboard);
		}
    }
	
	public void SendAllMyRankData()
	{
		// KilledMonsterCount is sent through SendGoldReport, so it goes to leaderboard "7".
		SendGoldReport (AGameClient.Instance.myAvatar.KilledMonsterCount);
		// The stage score is half of HadGotoMaxLevel, rounded up. For example, 7 gives ceil(3.5) =
		// 4, and 8 gives 4.
		SendStageReport (Mathf.CeilToInt (AGameClient.Instance.myAvatar.HadGotoMaxLevel / 2.0f));
		SendLevelReport (AGameClient.Instance.myAvatar.Level);
		SendPayedMoneyReport (AGameClient.Instance.myAvatar.PayedMoney);
		
	}

    public void GetWorldRank()
    {
		if (shouldShowSNS) {
			// Shows the cover UI while the request is pending. onLeaderboard closes it when any
			// leaderboard callback arrives.
			Factory_UI.CreateUI (ENUM_UI.Cover, null);
			string ranKID = "5";
			// Maps the rank screen's current type to a leaderboard id. The two level types choose
			// "6", the two gold types choose "7", and every other type keeps "5".
			if (UI_Rank.rankType == RankType.WorldLvRan ||
			    UI_Rank.rankType == RankType.MyLvRank) {
					ranKID = "6";
			} else if (UI_Rank.rankType == RankType.WorldGoldRank ||
			          UI_Rank.rankType == RankType.MyGoldRank) {
					ranKID = "7";
			}
			// Asks for the first 20 entries of the world list. The result is routed by
			// UI_Rank.rankType at the moment the callback arrives.
			KTPlayLeaderboard.GlobalLeaderboard (ranKID, 0, 20, this, onLeaderboard);
		}
    }

    public void GetPayRank()
    {
			
			if (shouldShowSNS) {
			
			string ranKID = "8";
			// Requests board "8" from index 0 with a very large page size, so the whole list comes
			// back in one page. Unlike the other rank queries, it shows no cover. onLeaderboard
			// turns the result into StaticFuns.VIPUSerList.
			KTPlayLeaderboard.GlobalLeaderboard (ranKID, 0, 88888888, this, onLeaderboard);
		}
	
    }

    public void ShowKTPlayInterstitialNotification(string identify)
    {
        if (shouldShowSNS)
        {
            // A cached notification is shown at once. Otherwise one is only requested, and a later
            // call with the same identify is needed to show it.
            if (KTPlay.HasInterstitialNotification(identify))
            {

                KTPlay.ShowInterstitialNotification(this, onKTPlay, identify);
            }

            else
            {
                KTPlay.RequestInterstitialNotification(identify);
            }
        }
    }

    public void GetMyRank()
    {
		if (shouldShowSNS) {
			int baseIndex = UI_Rank.myRankIndex;
			// Without a login, only the login view opens and no cover or request is made. A
			// finished login comes back through onAccountManager, which calls GetMyRank again
			// while the rank UI exists.
			if (!KTAccountManager.IsLoggedIn ()) {
				ShowLoginView ();
				return;
			}
			Factory_UI.CreateUI (ENUM_UI.Cover, null);
			// 显示前4个 和 后 6个
			baseIndex = (baseIndex-4 >= 0) ? baseIndex - 4 : 0;
			string ranKID = "5";
			if (UI_Rank.rankType == RankType.WorldLvRan ||
			    UI_Rank.rankType == RankType.MyLvRank) {
					ranKID = "6";
			} else if (UI_Rank.rankType == RankType.WorldGoldRank ||
			          UI_Rank.rankType == RankType.MyGoldRank) {
					ranKID = "7";
			}
			// UI_Rank.myRankIndex is written by onLeaderboard from a world-rank result. The window
			// therefore depends on a world query having completed earlier.
			KTPlayLeaderboard.GlobalLeaderboard (ranKID, baseIndex, 10, this, onLeaderboard);
		}
    }
    public static string GetMyUserName()
    {
		// Falls back to a fixed string when KTPlay is disabled or no account is logged in.
		if (shouldShowSNS && KTAccountManager.IsLoggedIn()) {
			return KTAccountManager.CurrentAccount ().nickname;
		}
		return "未知用户";
    }



    public void ShowLoginView()
    {
		if (shouldShowSNS) {
			// The result of the login view comes back to onAccountManager.
			KTAccountManager.ShowLoginView (true, this, onAccountManager);
		}
    }

    public void ShowShareMenu(float x = 100, float y = 100, MenuArrowDirection direction = MenuArrowDirection.Left)
    {
        // The localized ShareContent text is a format string that receives the current chapter.
        // The result is used as both content and description.
        string contentStr = string.Format(Localization.Get("ShareContent"), AClientApis.GetCurChapter());
        Hashtable content = new Hashtable();
        content["content"] = contentStr;
        string imgUrl = "http://dw.img.ktplay.cn/group2/M00/DC/61/CgIAHVYgwiqAA3BpAAbNQKIpAvo5075736_120x120";
        content["image"] = imgUrl;
        content["title"] = Localization.Get("ShareTitle");			//标题
        content["description"] = contentStr;				//描述
        content["url"] = Localization.Get("ShareURL");						//url
        // ShareSDK expects the type as a string, so the enum is cast to int and then converted.
        content["type"] = Convert.ToString((int)ShareType.WebPage);//分享类型
        content["siteUrl"] = Localization.Get("ShareURL");//要设置为应用的官方网站,否则 微信分享时 会提示 站点不存在
        content["site"] = Localization.Get("FromName");//备注 来自哪个站点
        content["disableSSOWhenAuthorize"] = false; //是否禁用SSO认证 如果平台管理后台 设置了 sso时 混个建议设置为true
        content["shareTheme"] = "classic";	//设置为精简模式
        // The share result goes to ShareResultHandler, which grants the share reward on success.
        ShareResultEvent resultEvent = new ShareResultEvent(ShareResultHandler);
        ShareSDK.showShareMenu(null, content, (int)x, (int)y, direction,resultEvent);
    }

    // Delegates

    void AuthResultHandler(ResponseState state, PlatformType type, Hashtable error)
    {
        // Logs the outcome of an authorization request. On failure it reads error_code and
        // error_msg from the error table.
        if (state == ResponseState.Success)
        {
            print("success !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void GetUserInfoResultHandler(ResponseState state, PlatformType type, Hashtable user, Hashtable error)
    {
        // Logs a user-info result, encoding the user table as JSON on success.
        if (state == ResponseState.Success)
        {
            print("get user result :");
            print(MiniJSON.jsonEncode(user));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void ShareResultHandler(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
    {
        if (state == ResponseState.Success)
        {
			
            print("share result :");
            print(MiniJSON.jsonEncode(shareInfo));
            // The 20-gold reward is only offered when StaticFuns.IsHadShareReard() allows it. The
            // tip names GetShareReward on this component, and lastShareTime is stamped with the
            // current ticks.
            if (StaticFuns.IsHadShareReard())
            {
                StaticFuns.CreateTip(string.Format(Localization.Get("GetFreeGold"), 20.ToString()), this, "GetShareReward");
                AGameClient.Instance.myAvatar.lastShareTime = System.DateTime.Now.Ticks;
                EventListener.Instance.DispatchEvent("EventShared", null);
            }

            // The Share_Success event is sent on every successful share, whether or not a reward
            // was given.
            TalkingDataMgr.SendEvent("Share_Success",null);
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void GetFriendsResultHandler(ResponseState state, PlatformType type, ArrayList friends, Hashtable error)
    {
        // Logs the friend list as JSON on success, otherwise the error fields or a cancel message.
        if (state == ResponseState.Success)
        {
            print("share result :");
            print(MiniJSON.jsonEncode(friends));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void GetTokenResultHandler(ResponseState state, PlatformType type, Hashtable credential, Hashtable error)
    {
        // Logs the credential table as JSON on success, otherwise the error fields or a cancel
        // message.
        if (state == ResponseState.Success)
        {
            print("share result :");
            print(MiniJSON.jsonEncode(credential));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// NON-Functional method (Pure Event),The KTPlay object AddViewDidAppearCallback method for listening event type STATUS of KTPlay status
    /// </summary>
    /// <param name="param">callback by KTPlay</param>
    private void onKTPlay(String param)
    {
        // Parses the raw callback string into typed params, then branches on the event type. Only
        // the activity-status and reward events change game state.
        KTPlay.KTPlayCallbackParams kTPlayCallbackParams = new KTPlay.KTPlayCallbackParams(param);
        switch (kTPlayCallbackParams.KTPlayEventResult)
        {
            case KTPlay.KTPlayCallbackParams.KTPlayEvent.KTPLAY_PLAY_EVENT_ON_WILL_APPEAR: // Callback when KTPlay will appear on screen
                break;
            case KTPlay.KTPlayCallbackParams.KTPlayEvent.KTPLAY_PLAY_EVENT_ON_APPEARED: // Callback when KTPlay appeared on screen
                break;
            case KTPlay.KTPlayCallbackParams.KTPlayEvent.KTPLAY_PLAY_EVENT_UPDATE_NEW_ACTIVITY_STATUS: // Callback for available event
                // The new-activity marker msgTip1 is switched on or off to match hasNewActivity,
                // but only when the UI_Gold screen exists.
                if (UI_Gold.Instance != null)
                {
                    if (kTPlayCallbackParams.hasNewActivity)
                    {
                        UI_Gold.Instance.msgTip1.SetActive(true);
                    }
                    else
                    {
                        UI_Gold.Instance.msgTip1.SetActive(false);
                    }
                }
                break;
            case KTPlay.KTPlayCallbackParams.KTPlayEvent.KTPLAY_EVENT_REWARDS_DID_DISTRIBUTE: // Callback for event rewards has benn distributed to users
                int iLength = kTPlayCallbackParams.rewards.Count;
                // With no rewards the method returns before building a tip, so an empty
                // distribution shows nothing.
                if(iLength<=0)
                {
                    return;
                }
                string tipStr=Localization.Get("KTplayReward");
                // Each reward adds its amount and localized unit to the tip text. Only "Gold" and
                // "Diamond" type ids are granted and listed, and any other type id is passed over.
                // Values are truncated to int before use.
                for (int i = 0; i < iLength; i++)
                {
                    KTPlay.KTPlayRewardsItem kTplayRewardItem = (KTPlay.KTPlayRewardsItem)kTPlayCallbackParams.rewards[i];
                    if(kTplayRewardItem.typeId == "Gold")
                    {
                        AClientApis.AddGold((int)kTplayRewardItem.value, false);
                        tipStr+=string.Format("{0}{1}",(int)kTplayRewardItem.value,Localization.Get("Coin"));
                    }
                    else if(kTplayRewardItem.typeId == "Diamond")
                    {
                        tipStr+=string.Format("{0}{1}",(int)kTplayRewardItem.value,Localization.Get("Diamond"));
                        AClientApis.AddDiamond((int)kTplayRewardItem.value);
                        // Diamond rewards are also logged to TalkingDataMgr with "KTPlay" as the
                        // source.
                        TalkingDataMgr.RewardDiamond((int)kTplayRewardItem.value, "KTPlay");
                    }
                }
                // One tip lists every granted reward. The tip starts with the localized
                // KTplayReward header.
                StaticFuns.CreateTip(tipStr,null,null);
                break;
            case KTPlay.KTPlayCallbackParams.KTPlayEvent.KTPLAY_EVENT_VIEW_WILL_DISAPPEAR: // Callback when KTPlay will disappear
                break;
            case KTPlay.KTPlayCallbackParams.KTPlayEvent.KTPLAY_EVENT_VIEW_DID_DISAPPEAR: // Callback when KTPlay disppeared
                if (!string.IsNullOrEmpty(kTPlayCallbackParams.linkScheme))
                {
                }
                break;
            case KTPlay.KTPlayCallbackParams.KTPlayEvent.KTPLAY_PLAY_EVENT_BEING_NOTIFIED_WITHOUT_RESOURCE: // Callback when notification status has no resource
                break;
            case KTPlay.KTPlayCallbackParams.KTPlayEvent.KTPLAY_PLAY_EVENT_ON_ERROR: // Callback of error happened in KTPlay intialzation
                KTError playError = kTPlayCallbackParams.playError;
                break;
        }


    }

    /// <summary>
    /// NON-Functional method (Pure Event),The  KTAccountManager object AddLoginStatusChangeCallback method for listening event type STATUS of KTPlay status
    /// </summary>
    /// <param name="param">callback by KTPlay</param>
    private void onAccountManager(String param)
    {
        // Parses the login callback string and branches on the account event type.
        KTAccountManager.KTAccountManagerCallbackParams kTAccountManagerCallbackParams = new KTAccountManager.KTAccountManagerCallbackParams(param);
        // Callback for Login events
        switch (kTAccountManagerCallbackParams.accountManagerEventResult)
        {
            case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.KTPLAY_ACCOUNT_MANAGER_EVENT_ON_LOGIN_CANCEL: // Callback when Login Cancel
                KTUser user = kTAccountManagerCallbackParams.oneUser;
                break;
            case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.KTPLAY_ACCOUNT_MANAGER_EVENT_ON_LOGIN_STATUS_CHANGE:     // Callback when Login status change
                KTUser LoginStatusUser = kTAccountManagerCallbackParams.statusUser;
				// Fetches the pay leaderboard after a login status change with a user, and only
				// while VIPUSerList is still empty.
				if(LoginStatusUser!=null &&  StaticFuns.VIPUSerList.Count==0)
				{
					GetPayRank();

				}
                break;
            case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.KTPLAY_ACCOUNT_MANAGER_EVENT_ON_LOGIN_FINISH: // Callback when Login finish
                KTUser loginOneuser = kTAccountManagerCallbackParams.oneUser;
                if(loginOneuser!=null)
                {
                    // After a finished login, the rank screen is refreshed only if it is open. The
                    // player's scores are reported first, then both the player's own window and
                    // the world list are requested.
                    if(UI_Rank.Instance!=null)
                    {
                        UI_Rank.Instance.RefreshLoginState();
                        SendAllMyRankData();
                        GetMyRank();
                        GetWorldRank();
                    }

                 
                }
                break;
            case KTAccountManager.KTAccountManagerCallbackParams.KTAccountManagerEvent.KTPLAY_ACCOUNT_MANAGER_EVENT_ON_ERROR: // Callback of error happened in KTPlay intialzation
                KTError playError = kTAccountManagerCallbackParams.playError;
                break;

        }


    }


    /// <summary>
    /// NON-Functional method (Pure Event),The  KTFriendship object AddFriendShpCallback method for listening event type STATUS of KTPlay status
    /// </summary>
    /// <param name="param">callback by KTPlay</param>
    private void onFriendShip(String param)
    {
        // Parses a friendship callback and branches on its event type. No game state is changed in
        // any branch.
        KTFriendship.KTFriendShipCallbackParams kTFriendShipCallbackParams = new KTFriendship.KTFriendShipCallbackParams(param);
        switch (kTFriendShipCallbackParams.friendshipEventResult)
        {
            case KTFriendship.KTFriendShipCallbackParams.KTFriendshipEvent.KTPLAY_EVENT_FRIENDSHP_SHARE_FINISH:  // Callback for take compare with your Friends card finish/Friendlist is empty
                break;
            case KTFriendship.KTFriendShipCallbackParams.KTFriendshipEvent.KTPLAY_EVENT_FRIENDSHIP_FRIENDLIST_FINISH: // Callback for retrieve friend list ended
                ArrayList friendList = kTFriendShipCallbackParams.friendList;
                int friendCount = friendList.Count;
                for (int i = 0; i < friendCount; i++)
                {
                    KTUser friend = (KTUser)friendList[i];
                }
                break;
            case KTFriendship.KTFriendShipCallbackParams.KTFriendshipEvent.KTPLAY_FRIENDSHIP_EVENT_ON_ERROR: // Callback of error happened in KTPlay intialzation
                KTError playError = kTFriendShipCallbackParams.playError;
                break;

        }


    }

    /// <summary>
    /// NON-Functional method (Pure Event),The  KTPlayLeaderboard object AddLeaderboardCallback method for listening event type STATUS of KTPlay status
    /// </summary>
    /// <param name="param">callback by KTPlay</param>
    public void onLeaderboard(String param)
    {
        // Every leaderboard callback, including reports and errors, ends up here.
        KTPlayLeaderboard.KTLeaderboardCallbackParams kTLeaderboardCallbackParams = new KTPlayLeaderboard.KTLeaderboardCallbackParams(param);

        // The cover is closed before the event type is examined, so an error or report result also
        // removes the loading cover.
        if (UI_Cover.Instance != null)
        {
            UI_Cover.Instance.OnCloseUI();
        }
        switch (kTLeaderboardCallbackParams.leaderboardEventResult)
        {
            case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPLAY_EVENT_LEADERBOARD_FRIEND_FINISH: // Callback for leaderboard updated 
                KTPlayLeaderboard.KTLeaderboardPaginator friendLeaderboardPaginator = kTLeaderboardCallbackParams.friendLeaderboardPaginator;
                ArrayList friends = friendLeaderboardPaginator.items;
                int friendCount = friends.Count;
                for (int i = 0; i < friendCount; i++)
                {
                    KTUser friend = (KTUser)friends[i];
                }
                break;
            case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPLAY_EVENT_GLOBAL_LEADERBOARD_FINISH: // Callback for leaderboard updated 
                KTPlayLeaderboard.KTLeaderboardPaginator globalLeaderboardPaginator = kTLeaderboardCallbackParams.globalLeaderboardPaginator;
				// Board "8" is the list requested by GetPayRank, and its entries fill
				// StaticFuns.VIPUSerList instead of the rank screen.
				if(globalLeaderboardPaginator.leaderboardId == "8")
				{
					ArrayList users = globalLeaderboardPaginator.items;
					int userCount = users.Count;
					for (int i = 0; i < userCount; i++)
					{
						KTUser temp = (KTUser)users [i];

						// A user is added when their score text does not start with the
						// zero-amount prefix. The list is appended to, not cleared, on each
						// result.
						if (!temp.score.StartsWith ("￥0.00")) {
							StaticFuns.VIPUSerList.Add (temp.userId);
						}
					}
					if (EventListener.Instance != null) {
						// Tells listeners that the paying-user list has been updated.
						EventListener.Instance.DispatchEvent ("EventGotPayUsers", null);
					}
				}
				else
				{
	                // Other boards are routed by the rank type current at callback time. World
	                // types store the player's rank for GetMyRank's window and fill
	                // WorldContentList, while "My" types fill MyselfContentList.
	                switch (UI_Rank.rankType)
	                {
	                    case RankType.WorldStageRank:
	                    case RankType.WorldLvRan:
	                    case RankType.WorldGoldRank:
	                        UI_Rank.myRankIndex = (int)globalLeaderboardPaginator.myRank;
	                        if (UI_Rank.Instance != null)
	                        {
	                            UI_Rank.Instance.WorldContentList = globalLeaderboardPaginator.items;
	                        }
	                        break;
	                    case RankType.MyStageRank:
	                    case RankType.MyLvRank:
	                    case RankType.MyGoldRank:
	                        if (UI_Rank.Instance != null)
	                        {
	                            UI_Rank.Instance.MyselfContentList = globalLeaderboardPaginator.items;
	                        }
	                        break;
	                }
				}
                break;
            case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPLAY_EVENT_LEADERBOARD_REPORT_FINISH: // Callback for report leaderboard finished
                break;
            case KTPlayLeaderboard.KTLeaderboardCallbackParams.KTLeaderboardEvent.KTPLAY_LEADERBOARD_EVENT_ON_ERROR: // Callback of error happened in KTPlay intialzation
                KTError playError = kTLeaderboardCallbackParams.playError;
                break;

        }
    }


    public void PauseGame()
    {
        // Passes true to StaticFuns.PauseGame, and ResumeGame below calls StaticFuns.ResumGame.
        StaticFuns.PauseGame(true);
    }



    public void ResumeGame()
    {
        StaticFuns.ResumGame();
    }

  


    public static void SDKInit()
    {
        // Static forwarder that Awake calls after attaching the Util_AndroidSDK component.
        Util_AndroidSDK.AndInit();
    }

  
    public static void LoginedMain(bool isVerify = false)
    {
		// Starts the Android login through Util_AndroidSDK.AndLogin.
		Util_AndroidSDK.AndLogin();

    }


	public void ShowedTheVedio(EventBase eb)
	{
		// Runs when EventShowedVedio is dispatched. It resumes the game and hides the video tip
		// before any reward handling.
		StaticFuns.ResumGame ();
		if(UI_Gold.Instance!= null)
		{
			UI_Gold.Instance.vedioTip.SetActive(false);
		}
		// The 10-gold tip, which names GetVedioReward, is only shown when
		// StaticFuns.IsHadVedioReard() allows it. The fail screen also gets its reward tip.
		if (StaticFuns.IsHadVedioReard()) {
			StaticFuns.CreateTip (
				string.Format (Localization.Get ("GetFreeGold"), 10),this,"GetVedioReward");
			if(UI_Fail.Instance!= null)
			{
				UI_Fail.Instance.ShowGetRewardTip();
			}
		
			
		}
		    // The last-video time and video count are updated, and Watch_Vedio is logged, on every
		    // call whether or not a reward was offered.
		    AGameClient.Instance.myAvatar.lastGotoVedio = System.DateTime.Now.Ticks;
            AGameClient.Instance.myAvatar.curGotoVedioCount++;
            TalkingDataMgr.SendEvent("Watch_Vedio", null);
		// 强制GC
		StaticFuns.GCOperation ();
	}

    private void GetVedioReward()
    {
        // When the boss reward animation exists, the 10 gold is queued for display and the
        // animation starts. Otherwise the gold is added directly through AddGold with true.
        if (BossRewardAniLogic.Instance!=null)
        {
            BossRewardAniLogic.Instance.AddShowItem(1, 10);
            BossRewardAniLogic.Instance.StartRewardAni();
        }
        else
        {
            AClientApis.AddGold(10, true);
        }
    }

    private void GetShareReward()
    {
        // Same as GetVedioReward but for 20, matching the amount in the share tip.
        if (BossRewardAniLogic.Instance != null)
        {
            BossRewardAniLogic.Instance.AddShowItem(1, 20);
            BossRewardAniLogic.Instance.StartRewardAni();
        }
        else
        {
            AClientApis.AddGold(20, true);
        }
    }

	/// <summary>
	/// Sds the buy.
	/// </summary>
	/// <param name="price">Price.</param>
    /// <param name="des">Des.</param>
    /// <param name="productId">Product identifier.</param>
	public static void SDKBuy (float price,string des,string productId)
	{
        
        // An unparsable productId becomes -1. When no shop entry is found for the id, no payment
        // is started and nothing is logged.
        ShopData _sd = Excel_Base<Excel_Shop>.Instance.GetShopDataByID(typeParser.intParse(productId, -1));
        if (_sd != null)
        {
            // The timestamp is passed both to the Android pay call and to
            // TalkingDataMgr.RequestPay. SDKPayCallback expects it back as the part after '#' and
            // passes that part to TalkingDataMgr.Payed.
            string paytime = System.DateTime.Now.ToString("yyyyMMddhhmmss");
            Util_AndroidSDK.AndPay(price, des, productId, paytime);
            double _comoutCount = 0;
            // Only diamond items report a count, and non-diamond items report 0. A first purchase
            // of an id includes the bonus, so count 100 with donateCount 20 reports 120 the first
            // time and 100 afterwards. The id is recorded as bought only in SDKPayCallback.
            if (_sd.type == ShopType.Diamond)
            {
                if (AGameClient.Instance.myAvatar.hadPayedPdList.Contains(_sd.id))
                {
                    _comoutCount = _sd.count;
                }
                else
                {
                    _comoutCount = _sd.count+_sd.donateCount;
                }
            }
            TalkingDataMgr.RequestPay(paytime, 
                des, price, ParamDefs.MoneyType, _comoutCount);
            

           
        }
	}


	public void SDKPayCallback(string payCallback)
	{
        // A valid result is "shopId#paytime". Any other shape, such as a string without '#', is
        // treated as a localization key and shown as a tip before returning.
        string[] _sd = payCallback.Split('#');
        if (_sd == null || _sd.Length != 2)
        {
            StaticFuns.CreateTip(Localization.Get(payCallback), null, null);
            return;
        }
        int shopId = typeParser.intParse(_sd[0], -1);
        string paytime = _sd[1];
        ShopData _shopData = Excel_Base<Excel_Shop>.Instance.GetShopDataByID(shopId);
        if (_shopData != null)
        {
            // The VIP level is read before and after PayedMoney is increased. If these two reads
            // were reordered, the level-up check below could never fire.
            int previousVIPLv = StaticFuns.CurVIPLv;

            AGameClient.Instance.myAvatar.PayedMoney += _shopData.price;
            int curVIPLv = StaticFuns.CurVIPLv;

            // The new total is reported, and SendPayedMoneyReport rounds it up and posts it to
            // board "8".
            SendPayedMoneyReport(AGameClient.Instance.myAvatar.PayedMoney);
            if (_shopData.type == ShopType.Diamond)
            {
                // The first purchase of a diamond id grants count plus donateCount and records the
                // id. Later purchases grant count only. The check comes before the Add, so the
                // bonus applies exactly once per id.
                if (AGameClient.Instance.myAvatar.hadPayedPdList.Contains(_shopData.id))
                {
                    AClientApis.BuyDiamond(_shopData.count);
                    StaticFuns.CreateTip(string.Format(Localization.Get("BuyOK"), _shopData.count), null, null);
                }
                else
                {
                    AClientApis.BuyDiamond(_shopData.count + _shopData.donateCount);
                    AGameClient.Instance.myAvatar.hadPayedPdList.Add(_shopData.id);
                    StaticFuns.CreateTip(string.Format(Localization.Get("BuyOK"), (_shopData.count + _shopData.donateCount)), null, null);
                }
            }
            else if (_shopData.type == ShopType.Gold)
            {
                AClientApis.BuyGold(_shopData.count);
                StaticFuns.CreateTip(string.Format(Localization.Get("ExChangeOk"),
                                                   (_shopData.count + _shopData.donateCount)), null, null);
            }
            else if (_shopData.type == ShopType.Hero)
            {
                UI_HeroSelect.GetedFashi();
            }
            else if (_shopData.type == ShopType.LiBao)
            {
                UI_liBao.GetedXianGou();

            }
            // The shop id is dispatched as the payload of EventPayMoney.
            EventListener.Instance.DispatchEvent("EventPayMoney", shopId);
            if (curVIPLv > previousVIPLv)
            {
                // The event payload is "previous#current". For example, moving from level 2 to 3
                // sends "2#3".
                EventListener.Instance.DispatchEvent("EventVIPLvUp",
                                                     previousVIPLv.ToString() + "#" + curVIPLv.ToString());
                StaticFuns.CreateTip(string.Format(Localization.Get("VIPTip"), curVIPLv), null, null);
            }
            // RemoveAd, Save and the TalkingDataMgr.Payed call run after every credited purchase
            // of a known shop id, whatever its type.
            ADMgr.RemoveAd();//内购内容 去广告时
            GameDataManager.Save();
            TalkingDataMgr.Payed(paytime);
        }
	}


    public void ShowedSplashAD()
    {
		// Loads the Main level with the Normal level type.
		LevelMgr.GotoLevel ("Main", LevelData.LevelType.Normal);
    }


    public void ShowRate()
    {
        // Forwards the ShowRate call to the Android side with an empty argument.
        Util_AndroidSDK.AndroidCall("ShowRate", string.Empty);
    }

}
