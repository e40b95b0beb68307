/*
 * Pet save data: attack pet IDs, an older per-pet level map, a per-pet PetInfo map with Level and
 * StrengLevel, and the selected pet ID. After a load, CheckLocalPetData copies levels from
 * m_OwnPetLevel into new PetInfo entries for configured pets that have only the older entry. It
 * then reports each pet's level via DsTrack. Changing the selected pet fires PET_ID_ONCHANGE.
 */
using System.Collections.Generic;

public class PetSaveData : SaveAble
{
    public List<int> AttackPetIds = new List<int>();

    public SerializableDictionary<int, int> m_OwnPetLevel = new SerializableDictionary<int, int>();

    public SerializableDictionary<int, PetInfo> m_OwnPetInfo = new SerializableDictionary<int, PetInfo>();

    private int currentSelectedPetId;
    public int CurrentSelectedPetId
    {
        get
        {
            return currentSelectedPetId;
        }
        set
        {
            // Setting the current ID again fires nothing, so listeners see only real changes.
            if (value != currentSelectedPetId)
            {
                currentSelectedPetId = value;
                EventDispatcher.GameWorld.DispatchEvent("PET_ID_ONCHANGE");
            }
        }
    }

    [System.Serializable]
    public class PetInfo
    {
        public int Level;
        public int StrengLevel;
        public PetInfo()
        {
            // New entries start at Level 1 and StrengLevel 0.
            Level = 1;
            StrengLevel = 0;
        }
    }

    public override void OnLoadFinish()
    {
        CheckLocalPetData();
    }

    public void CheckLocalPetData()
    {
        for (int i = 0; i < ConfigData.Instance.PetConfigList.Count; i++)
        {
            Cfg_PetConfig petdata = ConfigData.Instance.PetConfigList[i];
            // m_OwnPetLevel -> m_OwnPetInfo
            if ((!m_OwnPetInfo.ContainsKey(petdata.ID)) && m_OwnPetLevel.ContainsKey(petdata.ID))
            {
                // Only configured IDs are copied, and an existing PetInfo is never overwritten.
                // For example, an old level 4 becomes Level 4 with StrengLevel 0.
                PetInfo data = new PetInfo();
                data.Level = m_OwnPetLevel[petdata.ID];
                m_OwnPetInfo.Add(petdata.ID, data);
            }
        }

        if (m_OwnPetInfo != null)
        {
            foreach (var Item in m_OwnPetInfo)
            {
                // Uses the same CharacterLevelReport scene name as the character data, passing the
                // pet ID and Level.
                DsTrack.Click(DlogSceneName.CharacterLevelReport, Item.Key.ToString(), Item.Value.Level.ToString());
            }
        }
    }
}
