/*
 * Converts between DateTime and whole seconds counted from the Unix epoch, and tests whether a
 * seconds value falls on today.
 */
using System;

/// <summary>
/// 时间:秒数从1970-01-01算起
/// </summary>
public class ApiDateTime
{
	/// <summary>
	/// begin has DateTimeKind Unspecified. IsSameDay compares its date with DateTime.UtcNow as if
	/// these seconds were UTC.
	/// </summary>
	static readonly DateTime begin = new DateTime(1970, 1, 1);

	public static DateTime TimeFromSeconds(long seconds)
	{
		return begin.AddSeconds(seconds);
	}

	public static long SecondsFromBegin(DateTime time)
	{
		// The cast truncates: a time 90.9 seconds after begin gives 90.
		return (long)(time - begin).TotalSeconds;
	}

	//当天已过的秒数
	public static double SecondsFromToday(DateTime time)
	{
		return (time - time.Date).TotalSeconds;
	}

	//是否是今天
	public static bool IsSameDay(ulong seconds)
	{
		return TimeFromSeconds((long)seconds).Date == DateTime.UtcNow.Date;
	}
}
