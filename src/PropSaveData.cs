/*
 * Serializable save record holding owned prop counts keyed by item ID.
 */
using System;

[Serializable]
public class PropSaveData : SaveAble
{
    public SerializableDictionary<int, int> m_OwnPropNum = new SerializableDictionary<int, int>();
}
