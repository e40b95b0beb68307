/*
 * Pairs a prop config with an integer weight, which GetWeight returns as a RandomObject.
 */
using UnityEngine;


public class PropConfigContainer : RandomObject
{
	public Cfg_PropConfig m_kPropConfig;
	public int Weight;

	public PropConfigContainer (Cfg_PropConfig kPropConfig, int weight)
	{
		m_kPropConfig = kPropConfig;
		Weight = weight;
	}

	public int GetWeight()
	{
		return Weight;
	}
}
