/*
 * Static analytics hooks for chapters, payments, purchases, item use and diamond rewards. Each
 * call only writes one Debug.Log line through Log, with the prefix "[TalkingData]". Every method
 * is static, so callers need no instance even though the class derives from MonoBehaviour.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 统计(TalkingData,Util_SDK添加):统计服务不可用,每个事件只打日志
/// </summary>
public class TalkingDataMgr : MonoBehaviour
{
	static void Log(string str)
	{
		Debug.Log("[TalkingData] " + str);
	}

	public static void OnBeginChapter(int chapter)
	{
		Log("OnBeginChapter " + chapter);
	}

	public static void CompleteChapter(int chapter)
	{
		Log("CompleteChapter " + chapter);
	}

	public static void FailChapter(int chapter, string reason)
	{
		Log("FailChapter " + chapter + " " + reason);
	}

	public static void RequestPay(string orderId, string des, float price, string moneyType, double virtualCount)
	{
		// price and moneyType are joined with no space between them, so 6 and CNY log as 6CNY.
		Log("RequestPay " + orderId + " " + des + " " + price + moneyType + " " + virtualCount);
	}

	public static void Payed(string orderId)
	{
		Log("Payed " + orderId);
	}

	public static void BuyProduct(string item, int count, double price)
	{
		Log("BuyProduct " + item + " x" + count + " " + price);
	}

	public static void UseItem(string item, int count)
	{
		Log("UseItem " + item + " x" + count);
	}

	public static void RewardDiamond(int count, string reason)
	{
		Log("RewardDiamond " + count + " " + reason);
	}

	public static void SendEvent(string eventId, Dictionary<string, object> args)
	{
		// args is ignored; only the event id is logged.
		Log("SendEvent " + eventId);
	}
}
