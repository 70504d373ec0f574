/*
 * Keeps the player's network time by fetching a web time page, taking the text between
 * "baidu_time(" and ")" and storing it as the avatar's TimeStamp in seconds. Start runs one full
 * fetch, then every 240 seconds a light fetch that only refreshes the stamp, the online flag and
 * the activity checks. The full fetch also raises offline-coin and seven-day-reward events, and it
 * retries while no time is found. Pausing and quitting copy a known TimeStamp into LastTimeStamp,
 * and resuming runs the full fetch again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

public class NetWarkTimeMrg:MonoBehaviour
{
	static NetWarkTimeMrg _instance;
	public static NetWarkTimeMrg Instance
	{
		get{
			return _instance;
		}
	}
	
	
	void Awake()
	{
		_instance = this;
	}
	
	bool isFirst = true;
	
	void Start ()
	{
		// -1 means no time has been fetched yet, and the pause and quit handlers skip saving while
		// it holds.
		AGameClient.Instance.myAvatar.TimeStamp = -1;

		GetBaiduTime();
		InvokeRepeating("GetBaiduTimeOnlySaveTimeStamp",240,240);
	}

	void OnDestroy()
	{
		_instance = null;
	}
	
	#region 具体方法
	

	
	/// <summary>
	/// 获取百度时间
	/// </summary>
	public void GetBaiduTime()
	{
		WWWCallBack callBack = new WWWCallBack(TimeCallback);
		WWWHelper.Instance.CreateWWW("http://open.baidu.com/special/time/", callBack,10,true);
	}
	
	/// <summary>
	/// 获取百度时间,只存取时间
	/// </summary>
	public void GetBaiduTimeOnlySaveTimeStamp()
	{
		WWWCallBack callBack = new WWWCallBack(OnlySaveTimeCallBack);
		WWWHelper.Instance.CreateWWW("http://open.baidu.com/special/time/", callBack,10,true);
	}
	
	/// <summary>
	/// 获取时间回调
	/// </summary>
	void TimeCallback(WWW www)
	{
		if(www == null||!string.IsNullOrEmpty(www.error))
		{
			return;
		}
		StartCoroutine(AnalyzeTheTime(www));
	}
	
	/// <summary>
	/// 解析
	/// </summary>
	IEnumerator AnalyzeTheTime(WWW www)
	{
		string time = string.Empty;
		// GetRegexStr returns "-1" when the page has no such match, and the check below treats
		// that as offline.
		time = GetRegexStr(www.text,"(?<=baidu_time\\().*?(?=\\))");
		if(time=="-1")
		{
			if(IsInvoking("GetBaiduTime"))
			{
				CancelInvoke("GetBaiduTime");
			}
			// Cancelling first leaves only one pending retry, so the full fetch repeats every 20
			// seconds until a time is found.
			Invoke("GetBaiduTime",20);
			//断网提示
			if(isFirst)
			{
				StaticFuns.CreateTip(Localization.Get("NetTimeTipTxt"),null,null);
				isFirst = false;
			}
			www.Dispose();
			yield break;
		}
		// Only the first ten characters are kept, and TimeRecord reads the result as seconds.
		time = time.Substring(0,10);
		AGameClient.Instance.myAvatar.TimeStamp = typeParser.Int64Parse(time,-1);
		
		JudgeIsOpenActivety(StaticFuns.GetNetWorkTime());
		if(StaticFuns.GetOffLineCoinAddNum()>0||AGameClient.Instance.myAvatar.CurOffLineCoin+StaticFuns.GetOffLineCoinAddNum() >= StaticFuns.MaximumDailyGoldOffline)
		{
			EventListener.Instance.DispatchEvent("EventHaveOffCoin",null);
		}
		if(StaticFuns.HaveSevenDayReward()!=0)
		{
			EventListener.Instance.DispatchEvent("EventHaveSevenDayReward",null);
		}

	}

	void OnlySaveTimeCallBack(WWW www)
	{
		if(www == null)
		{
			return;
		}
		string time = string.Empty;
		time = GetRegexStr(www.text,"(?<=baidu_time\\().*?(?=\\))");
		if(time=="-1")
		{
			// Unlike the full fetch, a missing time here schedules no retry and shows no tip; it
			// only clears the online flag.
			StaticFuns.isNetLine = false;
			return;
		}

		StaticFuns.isNetLine = true;
		time = time.Substring(0,10);
		AGameClient.Instance.myAvatar.TimeStamp = typeParser.Int64Parse(time,-1);
		
		// Restarting here moves TimeRecord's next run to 300 seconds after each successful
		// refresh.
		if(IsInvoking("TimeRecord"))
		{
			CancelInvoke("TimeRecord");
		}
		InvokeRepeating("TimeRecord",300,300);
		JudgeIsOpenActivety(StaticFuns.GetNetWorkTime());

	}

	void TimeRecord()
	{
		// Stores the last fetched time plus five minutes; TimeStamp itself does not advance
		// between fetches.
		DateTime dt = ApiDateTime.TimeFromSeconds(typeParser.Int64Parse(AGameClient.Instance.myAvatar.TimeStamp.ToString(),-1));
		dt = dt.AddMinutes(5);
		AGameClient.Instance.myAvatar.LastTimeStamp = ApiDateTime.SecondsFromBegin(dt);
	}
	
	string GetRegexStr(string html,string regex)
	{
		Regex rg = new Regex(regex);
		MatchCollection matchs =  rg.Matches(html);
		string temp = "-1";
		if(matchs.Count>0) 
		{
			temp = rg.Matches(html)[0].Value; 
		}
		return temp;
	}
	
	#endregion
	
	void OnApplicationPause(bool isPause)
	{
		// Pausing saves a known TimeStamp as LastTimeStamp, and resuming fetches the full time
		// again, which reruns the reward and activity checks.
		if(isPause)
		{
			if(AGameClient.Instance.myAvatar.TimeStamp !=-1)
			{
				AGameClient.Instance.myAvatar.LastTimeStamp =  typeParser.Int64Parse(AGameClient.Instance.myAvatar.TimeStamp.ToString(),-1);
			}
			
		}else{
			GetBaiduTime();
		}
	}
	
	void OnApplicationFocus()
	{
	}
	
	void OnApplicationQuit()
	{
		if(AGameClient.Instance!=null)
		{
			if(AGameClient.Instance.myAvatar.TimeStamp !=-1)
			{
				AGameClient.Instance.myAvatar.LastTimeStamp = typeParser.Int64Parse(AGameClient.Instance.myAvatar.TimeStamp.ToString(),-1);
			}
		}
		
	}

	/// <summary>
	/// Dispatches EventShared on every call, then goes on only if UI_Gold exists. From 12:00 to
	/// 12:59 it shows the box with 60 seconds, once per day of year. From 19:00 to 20:59 it opens
	/// the recall activity once per day. Every other call closes that activity, including a later
	/// call on the same day inside the window. Last, it sets the video tip by whether a video
	/// reward is available.
	/// </summary>
	public static void JudgeIsOpenActivety(DateTime dt)
	{
		EventListener.Instance.DispatchEvent("EventShared",null);

		if(UI_Gold.Instance==null)
			return;

		int nh = dt.Hour;
		
		if(nh>=12 && nh<13 && dt.DayOfYear!=AGameClient.Instance.myAvatar.lastGotoActivity)
		{

			BoxTime b = StaticFuns.BoxTimeIs;
			b.sec = 60;
			b.Show();
			AGameClient.Instance.myAvatar.lastGotoActivity = dt.DayOfYear;
		}

		//运营召回活动
		if(nh>=19 && nh<21 && dt.DayOfYear!=AGameClient.Instance.myAvatar.last8GotoActivity)
		{
			if(Level_Normal.Instance!=null)
			{
				Level_Normal.Instance.OpenLast8GotoActivity();
			}
			AGameClient.Instance.myAvatar.last8GotoActivity = dt.DayOfYear;

		}else
		{
			if(Level_Normal.Instance!=null)
			{
				Level_Normal.Instance.CloseLast8GotoActivity();
			}
		}
		//视频去金币的判断
		if(UI_Gold.Instance!=null)
		{
			if(StaticFuns.IsHadVedioReard())
			{
				UI_Gold.Instance.vedioTip.SetActive(true);
			}else
			{
				UI_Gold.Instance.vedioTip.SetActive(false);
			}
		}
	}

}
