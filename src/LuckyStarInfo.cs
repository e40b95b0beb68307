/*
 * Holds the lucky-star draw responses from the server: the wheel configuration and the result of
 * one draw. Each response wrapper's GetSuccess checks error_code, then copies its data hashtable
 * into a typed object through ReadJsonToClass. CircleData builds one CircleConfig per config
 * entry, and each CircleConfig turns its rewardList entries into CircleItem objects. Both the
 * config and the result write the server's dragon coin balance into PVPManager.SaveData, and the
 * result also writes points. Each GetSuccess expects the raw fields it reads to be filled already.
 */
using UnityEngine;
using System.Collections;

public class CircleItem
{
    public int reward;
    public int count;
}

public class CircleConfig
{
    public int id;
    public int cost;
    //奖品列表
    public ArrayList rewardList;
    //奖品列表
    public CircleItem[] mCircleItemList;

    public void GetSuccess()
    {
        // The array is rebuilt from rewardList on each call, so rewardList must already be set.
        // Each entry must be a Hashtable or the cast throws. For example, three reward entries
        // give a three-element array.
        mCircleItemList = new CircleItem[rewardList.Count];
        for (int i = 0; i < rewardList.Count; i++)
        {
            mCircleItemList[i] = new CircleItem();
            ReadJsonToClass.SetClassDataWithHashTable(mCircleItemList[i], (Hashtable)rewardList[i]);
        }
    }
}

public class CircleData
{
    //龙币
    public int dragonCoin;
    //配置表
    public ArrayList config;
    //配置表
    public CircleConfig[] mCircleConfigList;
    public void GetSuccess()
    {
        // The shared saved balance changes as soon as the config is parsed, before any UI reads
        // it.
        PVPManager.SaveData.DragonCoin = dragonCoin;
        mCircleConfigList = new CircleConfig[config.Count];
        for (int i = 0; i < config.Count; i++)
        {
            mCircleConfigList[i] = new CircleConfig();
            // ReadJsonToClass fills the raw fields and then runs the config's GetSuccess, which
            // builds its mCircleItemList.
            ReadJsonToClass.SetClassDataWithHashTable(mCircleConfigList[i], (Hashtable)config[i]);
        }
    }
}

public class LuckDrawInfo
{
    //1: 成功 0：失败
    public int ret;
    //0：没错误 1;参数错误
    public int error_code;
    //消息
    public string msg;
    //服务器时间
    public long server_time;
    //datz
    public Hashtable data;

    public CircleData mCircleData;
    public void GetSuccess()
    {
        // On a nonzero error_code, mCircleData is not built, so callers must check it before use.
        if (error_code != 0)
            return;
        mCircleData = new CircleData();
        ReadJsonToClass.SetClassDataWithHashTable(mCircleData, data);
    }
}

public class LuckDrawResultData
{
    //第几次
    public int no;
    //龙币
    public int dragonCoin;
    //积分
    public int point;

    public void GetSuccess()
    {
        // The saved coin and point totals are replaced by the server's values rather than added
        // to.
        PVPManager.SaveData.DragonCoin = dragonCoin;
        PVPManager.SaveData.Point = point;
    }
}

public class LuckDrawResultInfo
{
    //1: 成功 0：失败
    public int ret;
    //0：没错误 1;参数错误
    public int error_code;
    //服务器时间
    public long server_time;
    //消息
    public string msg;
    //datz
    public Hashtable data;
    
    public LuckDrawResultData mLuckDrawResultData;

    public void GetSuccess()
    {
        // On a nonzero error_code, mLuckDrawResultData is not built.
        if (error_code != 0)
            return;
        mLuckDrawResultData = new LuckDrawResultData();
        ReadJsonToClass.SetClassDataWithHashTable(mLuckDrawResultData, data);
    }
}
