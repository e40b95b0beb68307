/*
 * Saved box data. Box counts live in VarInt wrappers kept out of XML and exposed through int
 * properties, while the open timestamps and the free-box flag serialize directly. OnCreate
 * schedules the first free-box time.
 */
using System.Xml.Serialization;

public class BoxSaveData : SaveAble
{
    [XmlIgnoreAttribute]
    public VarInt ownBoxNum = new VarInt(0);

    [XmlIgnoreAttribute]
    public VarInt ownGoldenBoxNum = new VarInt(0);

    public long m_uiSilverBoxOpenTime;
    public long m_uiFreeBoxOpenTime;

    public bool HasOpenFreeGoldMysteryBox;

    public int OwnBoxNum
    {
        set { ownBoxNum.Value = value; }
        get { return ownBoxNum.Value;}
    }

    public int OwnGoldenBoxNum
    {
        set { ownGoldenBoxNum.Value = value; }
        get { return ownGoldenBoxNum.Value;}
    }

    public override void OnCreate()
    {
        base.OnCreate();

        // Adds 6*60*60 = 21600 to the current server timestamp.
        m_uiFreeBoxOpenTime = ServerTime.Instance.CurrentTimeStamp + 6 * 60 * 60;
    }
}
