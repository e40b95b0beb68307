/*
 * Returns the first prop config whose PropType matches, scanning PropConfigDic in its enumeration
 * order, or null when none does.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropUtil{
    public static Cfg_PropConfig GetPropConfigByPropType(PROP_TYPE propType)
    {
        foreach (KeyValuePair<int, Cfg_PropConfig> kvp in ConfigData.Instance.PropConfigDic)
        {
            if(kvp.Value.PropType == propType)
            {
                return kvp.Value;
            }
        }
        return null;
    }
}
