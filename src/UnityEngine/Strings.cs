using System;

namespace UnityEngine
{
	/// <summary>
	/// The game's fixed texts, from Resources Config/Strings: line N holds the text of StringID N
	/// (line 0, for NULL, is empty), so the lines follow the order of StringID.
	/// </summary>
	public class Strings
	{
		private static string[] s_arrStrings;

		/// <summary>
		/// The text of the id; empty when the table has no line for it.
		/// </summary>
		public static string GetString(StringID eId)
		{
			if (s_arrStrings == null)
			{
				TextAsset kAsset = Resources.Load<TextAsset>("Config/Strings");
				s_arrStrings = kAsset == null ? new string[0] : kAsset.text.Replace("\r", string.Empty).Split('\n');
			}
			int iIndex = (int)eId;
			return iIndex < s_arrStrings.Length ? s_arrStrings[iIndex] : string.Empty;
		}
	}
}
