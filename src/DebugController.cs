/*
 * Sends log, warning and error messages to Unity's Debug only when their DebugType appears in the
 * singleton instance's mDebugTypes array. Overloads without a type use DebugType.Default, so
 * Default must be listed for those messages to print.
 */
using UnityEngine;


public class DebugController : ISingleton<DebugController>
{
	/// <summary>
	/// Whitelist of enabled categories; an empty array silences every message.
	/// </summary>
	public DebugType[] mDebugTypes;



	#region Log

	public static void Log(object message, Object context = null)
	{
		Log(DebugType.Default,message,context);
	}


	public static void Log(DebugType type, object message, Object context = null) {	
		if (IsTypeEnable (type))
			Debug.Log (message,context);
	
	}


	public static void LogError(object message,Object context = null)
	{
        LogError(DebugType.Default,message,context);
	}


	public static void LogError(DebugType type, object message, Object context = null)
	{
		if (IsTypeEnable (type))
			Debug.LogError (message,context);
	}


	public static void LogWarning(object message, Object context = null)
	{
		LogWarning(DebugType.Default,message,context);
	}


	public static void LogWarning(DebugType type, object message, Object context = null)
	{
		if (IsTypeEnable (type))
			Debug.LogWarning (message,context);
	}

	#endregion



	/// <summary>
	/// Scans the singleton's whitelist on each call and stops at the first match, so duplicate
	/// entries are harmless.
	/// </summary>
	static bool IsTypeEnable(DebugType type)
	{
		for (int i = 0; i < ISingleton<DebugController>.Instance.mDebugTypes.Length; i++) 
		{
			if (ISingleton<DebugController>.Instance.mDebugTypes [i] == type)
				return true;
		}

		return false;

	}




}
