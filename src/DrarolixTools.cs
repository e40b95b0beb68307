/*
 * Holds UI lookup helpers, protobuf-net byte conversion and XOR masking of numbers, plus two
 * protobuf-serializable lists that keep their entries masked. LIntArr and LFloatArr apply EnValue
 * on every write and DesValue on every read. The stored and serialized values are therefore
 * masked, while callers see plain numbers.
 */
using System;
using System.IO;
using ProtoBuf;
using UnityEngine;

public class DrarolixTools
{
	private static int EnCodeKey = 155096356;
	private static int fEnCodeKey = 139150;

	/// <summary>
	/// 查找子对象组件
	/// </summary>
	public static void FindObject<T>(Transform parent, string name, ref T child) where T : Component
	{
		// An already assigned child is left alone, so repeated calls skip the lookup.
		if (child != null)
            return;
		
		var childTransform = parent.Find(name);
		if (childTransform == null)
		{
			Debug.LogError("-------------FindObject-------:无法加载："+name);
			return;
		}
		// GetComponent yields null when the found object has no T.
		child = childTransform.gameObject.GetComponent<T>();
	}
	/// <summary>
	/// 检测playerid是否存在，不存在弹出提示
	/// </summary>
	/// <returns>true 存在 false 不存在</returns>
	public static bool CheckPlayId()
	{
		if(string.IsNullOrEmpty(SkyNetSDKController.PlayerId))
		{
			// A false result always comes with this Yes-only dialog.
			DialogPage.Show(DialogState.Yes,"网络异常，请重进游戏再试", "提示");
            return false;
		}
		else
		{
			return true;
		}
        
	}
	
#region 序列化
	public static byte[] SerializeObject<T>(object obj) where T : class
	{
		// Null in gives null out, as a null array does in DeserializeObject.
		if (obj == null)
			return null;
		MemoryStream ms = new MemoryStream();
		Serializer.Serialize(ms, obj);
		byte[] ret = ms.ToArray();
		ms.Close();
		return ret;
	}

	public static T DeserializeObject<T>(byte[] bytes) where T : class
	{
		T info = null;
		if (bytes == null)
			return info;

		MemoryStream ms = new MemoryStream(bytes);
		info = Serializer.Deserialize<T>(ms);
		ms.Close();

		return info;
	}
#endregion

#region 加密算法	
	public static float EnValue(float value)
	{
		// Keeps three decimals by truncation before masking: 1.2345 becomes 1234, which DesValue
		// turns back into 1.234.
		float temp = value * 1000;
		int en = (int)temp ^ fEnCodeKey;

		return en;
	}

	public static float DesValue(float value)
	{
		int des = (int)value ^ fEnCodeKey;
		// A raw 0 decodes to 0 rather than to the key's own value.
		if (des == fEnCodeKey)
		{
			return 0;
		}
		return des / 1000.0f;
	}

	public static int EnValue(int value)
	{
		return value ^ EnCodeKey;
	}

	public static int DesValue(int value)
	{
		int des = value ^ EnCodeKey;
		// As with floats, a raw 0 decodes to 0 rather than to the key.
		if (des == EnCodeKey)
		{
			return 0;
		}
		return des;
	}
#endregion
}

[ProtoContract]
public class LIntArr
{
	[ProtoMember(1)]
	private System.Collections.Generic.List<int> values;

	/// <summary>
	/// Parses a ';'-separated list, so "3;5;7" becomes three masked entries. An empty segment, such
	/// as one left by a trailing ';', makes int.Parse throw.
	/// </summary>
	public LIntArr(string txt)
	{
		values = new System.Collections.Generic.List<int>();
		string[] list = txt.Split(';');
		foreach (string value in list)
		{
			Add(int.Parse(value));
		}
		
	}

	/// <summary>
	/// This constructor creates no list; values is set only by the string constructor or by
	/// deserialization.
	/// </summary>
	public LIntArr()
	{
	}

	public int Length
	{
		get { return values.Count; }
	}

	public int this[int index]
	{
		get
		{
			// A bad index reads as 0 and a write to one is ignored, instead of raising an
			// exception.
			if (index < 0 || index >= values.Count)
			{
				return 0;
			}
			else
			{
				return DrarolixTools.DesValue(values[index]);
			}
		}
		set
		{
			if (index >= 0 && index < values.Count)
			{
				values[index] = DrarolixTools.EnValue(value);
			}
		}
	}

	public void Add(int value)
	{
		values.Add(DrarolixTools.EnValue(value));
	}
}

[ProtoContract]
public class LFloatArr
{
	[ProtoMember(1)]
	private System.Collections.Generic.List<float> values;
	public LFloatArr()
	{
	}

	public LFloatArr(string txt)
	{
		values = new System.Collections.Generic.List<float>();
		string[] list = txt.Split(';');
		foreach (string value in list)
		{
			Add(float.Parse(value));
		}

	}

	public int Length
	{
		get { return values.Count; }
	}

	public void Add(float value)
	{
		values.Add(DrarolixTools.EnValue(value));
	}

	/// <summary>
	/// Same bounds rule as LIntArr; each entry comes back with three-decimal precision.
	/// </summary>
	public float this[int index]
	{
		get
		{
			if (index < 0 || index >= values.Count)
			{
				return 0;
			}
			else
			{
				return DrarolixTools.DesValue(values[index]);
			}
		}
		set
		{
			if (index >= 0 && index < values.Count)
			{
				values[index] = DrarolixTools.EnValue(value);
			}
		}
	}

}
