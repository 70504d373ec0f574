/*
 * Static helpers that turn counts and durations into short localized display strings, and
 * Unix-second timestamps into date text through ApiDateTime.
 */
using UnityEngine;
using System;

public class FormateHelper
{
	public FormateHelper () {

	}



	/// <summary>
	/// Values up to 99999, including negatives, are printed as they are. Up to 99999999 they are
	/// divided by 10000 with integer division, e.g. 123456 → "12" plus the "wan" text. Below
	/// int.MaxValue they are divided by 1e8 with two decimals, e.g. 150000000 → "1.50" plus "yi".
	/// Anything larger gets a fixed capped string.
	/// </summary>
	public static string GetFormatedIntValue(long intValue)
	{
		if( intValue <= 99999)
		{
			return intValue.ToString();
		}else{
			string result = string.Empty;
			if( intValue <= 99999999)
			{
				result += (int)(intValue / 10000);
				result += Localization.Get("wan");
				return result;
			}
			else
			{
				if( intValue < 2147483647)
				{
                	result += (intValue / 100000000.0f).ToString("f2");
					result += Localization.Get("yi");
					return result;
				}
				else
				{
					return "21"+Localization.Get("yi") + "+";
				}
			}
		}
	}

	/// <summary>
	/// Produces separator-joined fields, with minutes and seconds zero-padded but the leading field
	/// not padded. With ":" this gives 45 → "0:45", 125 → "2:05" and 3725 → "1:02:05". With
	/// containsSecond false the seconds are dropped but the trailing separator stays ("2:"), and
	/// under 60 seconds the "justnow" text is returned.
	/// </summary>
	public static string GetFormatedTimeValueWith(int seconds,bool containsSecond = true , bool zeroProtect = false, string sSplite = ":")
	{
		if( zeroProtect && seconds < 0){//如果是剩余战斗时间
			return 0 + Localization.Get("seconds");
		}

		if( seconds < 60)
		{
			if( !containsSecond)return Localization.Get("justnow");
			return "0"+sSplite + (seconds >= 10 ? seconds.ToString() : ("0"+seconds));
		}else{
			if( seconds < 3600)
			{
				int t1 = (seconds%60);
				return (seconds/60) + sSplite + (containsSecond ? (t1 >= 10 ? t1.ToString() : ("0"+t1)) : string.Empty);
			}
			else
			{
				int t1 = (seconds%3600/60);
				int t2 = (seconds%60);
				
				return (seconds/3600) + sSplite + (t1 >= 10 ? t1.ToString() : ("0"+t1)) + sSplite
					+ (containsSecond ? (t2 >= 10 ? t2.ToString() : ("0"+t2)) : string.Empty);
			}
		}
	}

	/// <summary>
	/// Works like GetFormatedTimeValueWith but uses localized unit words with no padding, e.g. 3725
	/// → 1 hours, 2 minutes, 5 seconds texts joined. Under 60 seconds the "justnow" text is
	/// returned only when containsSecond is false and UseJustNow is true; otherwise the seconds are
	/// shown.
	/// </summary>
	public static string GetFormatedTimeValue(int seconds,bool containsSecond = true , bool zeroProtect = false , bool UseJustNow = true)
	{
		if( zeroProtect && seconds < 0){//如果是剩余战斗时间
			return 0 + Localization.Get("seconds");
		}

		if( seconds < 60)
		{
			if( !containsSecond && UseJustNow)
				return Localization.Get("justnow");
			
			return seconds + Localization.Get("seconds");
		}else{
			if( seconds < 3600)
			{
				return (seconds/60) + Localization.Get("minutes") + (containsSecond ? ((seconds%60) +Localization.Get("seconds")) : string.Empty);
			}
			else
			{
				return (seconds/3600) + Localization.Get("hours") + (seconds%3600/60) 
					+ Localization.Get("minutes") + (containsSecond ? ((seconds%60) +Localization.Get("seconds")) : string.Empty);
			}
		}
	}


	/// <summary>
	/// Shows only HH:mm when ApiDateTime.IsSameDay reports the timestamp as today, and yyyy-MM-dd
	/// HH:mm otherwise.
	/// </summary>
	public static string GetTimeFromSecond(long second)
	{
		DateTime dt = ApiDateTime.TimeFromSeconds(second); 
		if( ApiDateTime.IsSameDay((ulong)second) ){
			return dt.ToString("HH:mm");
		}else{
			return dt.ToString("yyyy-MM-dd HH:mm");
		}
	}
}
