/*
 * Places at most one gaming item under this road object when its serialized data is loaded during
 * play. SetStringData reads a roll threshold, a specify flag and an id string, then immediately
 * rolls. On success it builds a weighted candidate list, picks the specified id or one random
 * candidate, and spawns that config's model from the road pool as a child. GetStringData writes
 * the same three values into the same array slots.
 */
using UnityEngine;
using System.Collections.Generic;


public class RoadGamingItemGenerator : IRoadObject
{
	[SerializeField] private bool m_bSpecifyGamingItem = false;
	/// <summary>
	/// Read as a single id when the specify flag is set, otherwise as a semicolon list of "id" or
	/// "id_weight" entries.
	/// </summary>
	[SerializeField] private string m_iSpecifyGamingItemId;
	[SerializeField] private uint m_dGeneratePropWeight = 70;
	public List<GamingItemRandom> m_arrRandomGenerateGamingItems;

	public RoadGamingItemGenerator()
	{
	}

	public override TriggerBaseStruct GetStringData ()
	{
		TriggerBaseStruct ss  = new TriggerBaseStruct ();
		ss.m_uiDatas = new uint[] {m_dGeneratePropWeight};
		ss.m_bDatas = new bool[] {m_bSpecifyGamingItem};
		ss.m_strDatas = new string[] {m_iSpecifyGamingItemId};
		return ss;
	}

	public override void SetStringData (TriggerBaseStruct data)
	{
		if(data == null)
			return;
		// Missing arrays fall back to an empty id string, a threshold of 70 and no specified item,
		// matching the field defaults.
		m_iSpecifyGamingItemId = data.m_strDatas == null || data.m_strDatas.Length <= 0 ? string.Empty : data.m_strDatas [0];
		m_dGeneratePropWeight = data.m_uiDatas == null || data.m_uiDatas.Length <= 0 ? (uint)70 : data.m_uiDatas [0];
		m_bSpecifyGamingItem = data.m_bDatas == null || data.m_bDatas.Length <= 0 ? false : data.m_bDatas [0];
		// Fields must be assigned before this call, because generation reads them.
		AfterSettingStringData ();
	}

	private void AfterSettingStringData()
	{
		if(Application.isPlaying == true)
		{
			int ran = Random.Range(0,100);
			// Random.Range with ints excludes 100, so ran is 0 to 99; the default 70 passes on 71
			// of 100 rolls, and any value of 99 or more always passes.
			if(ran  <= m_dGeneratePropWeight)
			{
				GenerateRandomPropList();
				Cfg_GamingItemConfig rightConfig = null;
				if(m_bSpecifyGamingItem == true){
					// The whole id string is parsed as one id; an id absent from the dictionary
					// leaves rightConfig null and nothing spawns.
					ConfigData.Instance.GamingItemConfigDic.TryGetValue(int.Parse(m_iSpecifyGamingItemId), out rightConfig);
				}
				else if(m_arrRandomGenerateGamingItems.Count > 0)
				{
					List<GamingItemRandom> arr = RandomUtil.GetRandomList<GamingItemRandom>(m_arrRandomGenerateGamingItems, 1);
					if(arr != null && arr.Count > 0)
						rightConfig = arr[0].mConfig;
				}
				if(rightConfig != null)
				{
					Transform prefab = RoadPackage.GenerateItem<RoadPoolItem> (rightConfig.ItemModel, m_kBelongTrackPiece, this).transform;

					if(prefab != null)
					{
						prefab.parent = transform;
						prefab.localPosition =Vector3.zero;
						prefab.localScale = Vector3.one;
					}
					else
						Debug.LogError("could not find prefab from pool with prefabPath : " + rightConfig.ItemModel);
				}
			}
		}
	}

	private void GenerateRandomPropList()
	{
		if(m_arrRandomGenerateGamingItems != null)
			m_arrRandomGenerateGamingItems.Clear();
		else
			m_arrRandomGenerateGamingItems = new List<GamingItemRandom>();
		if(!string.IsNullOrEmpty( m_iSpecifyGamingItemId) )
		{
			// Example: "3_5;7" yields config 3 with weight 5 and config 7 with weight 1; ids not
			// in GamingItemConfigDic are skipped.
			string[] arr = m_iSpecifyGamingItemId.Split(';');
			foreach(string str in arr)
			{
				if(str.Contains("_") == true)
				{
					GamingItemRandom gir = GetGamingItemRandomByString(str);
					if(gir != null)
						m_arrRandomGenerateGamingItems.Add(gir);
				}
				else
				{
					int id = int.Parse(str);
					if( ConfigData.Instance.GamingItemConfigDic.ContainsKey(id) == true)
					{
						GamingItemRandom gamingItem = new GamingItemRandom();
						gamingItem.mConfig = ConfigData.Instance.GamingItemConfigDic[id];
						gamingItem.Weight = 1;
						m_arrRandomGenerateGamingItems.Add(gamingItem);
					}
				}
			}
		}
		// With no usable entries, every config flagged CanRandomGenerate becomes a candidate
		// carrying its own configured weight.
		if(m_arrRandomGenerateGamingItems.Count <= 0)
		{
			for(int i = 0; i < ConfigData.Instance.GamingItemConfigList.Count; ++i)
			{
				if(ConfigData.Instance.GamingItemConfigList[i].CanRandomGenerate == true)
				{
					GamingItemRandom container = new GamingItemRandom();
					container.Weight = ConfigData.Instance.GamingItemConfigList[i].Weight;
					container.mConfig = ConfigData.Instance.GamingItemConfigList[i];
					
					
					m_arrRandomGenerateGamingItems.Add(container);
				}
			}
		}
	}

	private GamingItemRandom GetGamingItemRandomByString(string str)
	{
		string[] arr = str.Split('_');
		// Only an entry that splits into exactly two parts is accepted; other shapes log an error,
		// while an unknown id returns null without logging.
		if(arr != null && arr.Length == 2)
		{
			GamingItemRandom gir = new GamingItemRandom();
			int id = int.Parse(arr[0]);
			if( ConfigData.Instance.GamingItemConfigDic.ContainsKey(id) == true)
			{
				gir.mConfig = ConfigData.Instance.GamingItemConfigDic[id];
				gir.Weight = int.Parse(arr[1]);
				return gir;
			}
		}
		else
			Debug.LogError("随机物品生成器配置有错误.." + gameObject.name + " 信息是：" + str);
		return null;
	}
}

public class GamingItemRandom : RandomObject
{
	public Cfg_GamingItemConfig mConfig;
	public int Weight;
	public GamingItemRandom()
	{
	}
	
	public int GetWeight()
	{
		return Weight;
	}
}
