/// <summary>
/// PVP save: scores, play and win counts, a coin balance and points, held in VarInt fields behind
/// int properties, plus a name, a popup counter and a string-to-string product ID map. DragonCoin's
/// setter fires UPDATE_PVP_ITEM, and Point's setter also feeds a daily quest.
/// </summary>
public class PvpSaveData : SaveAble
{
	public int PopWechatTimes;
	public string myName;
	VarInt bestScore = new VarInt();
	VarInt bestWeekScore = new VarInt();

    VarInt playTimes = new VarInt();

    VarInt winTimes = new VarInt();

    VarInt dragonCoin = new VarInt();

    VarInt point = new VarInt();

	public SerializableDictionary<string, string> m_productIDDic = new SerializableDictionary<string, string>();

	public PvpSaveData()
	{}

	public int BestScore
	{
		get{return bestScore.Value;}
		set
		{
			bestScore.Value = value;
		}
	}

	public int BestWeekScore
	{
		get{return bestWeekScore.Value;}
		set
		{
			bestWeekScore.Value = value;
		}
	}
                    
    public int PlayTimes
    {
        get { return playTimes.Value; }
        set
        {
            playTimes.Value = value;
        }
    }

    public int WinTimes
    {
        get { return winTimes.Value; }
        set
        {
            winTimes.Value = value;
        }
    }

    public int DragonCoin
    {
        get { return dragonCoin.Value; }
        set
        {
            dragonCoin.Value = value;
            EventDispatcher.GameWorld.DispatchEvent("UPDATE_PVP_ITEM");
        }
    }

    public int Point
    {
        get { return point.Value; }
        set
        {
            // A change reports the difference to the Addive_Get_Stamp daily quest before storing:
            // 10 to 15 passes 5, and 15 to 12 passes -3. Setting the same value does nothing.
            if (point.Value != value)
            {
                DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Get_Stamp, value - point.Value, true);
                point.Value = value;
            }
        }
    }
}
