/*
 * Static logging entry points whose bodies discard every message passed in.
 */
using UnityEngine;

public class DebugHelper
{
	public static void Log(System.Object msg)
	{
	}

	public static void LogError(System.Object msg)
	{
	}

	public static void LogErrorGo(System.Object msg)
	{
	}

}
