/*
 * Saved gift and membership state: the bought pack IDs, member start and last reward times, and
 * the current PackageB shop ID and generation time. On load, it clears the privilege data for each
 * member slot that MemberManager reports as not privileged.
 */
using System.Collections.Generic;

public class GiftBagSaveData : SaveAble
{
    public long[] memberStartTime = new long[2]; //极品月卡、尊贵年卡 激活时间
    public long[] memberLastGetRewardTime = new long[2];//极品月卡、尊贵年卡 上次领取奖励时间

    public override void OnLoadFinish()
    {
        base.OnLoadFinish();
        // Appends two zero entries on every load, so the list grows by two each time.
        for (int i = 0; i < 2; i++)
        {
            PrivilegeStartTimeList.Add(0);
        }
        if (!MemberManager.Instance.isPrivilege(0))
        {
            MemberManager.Instance.ClearPrivilegeSaveData(0);
        }
        if (!MemberManager.Instance.isPrivilege(1))
        {
            MemberManager.Instance.ClearPrivilegeSaveData(1);
        }
    }

    /// <summary>
    /// 超级黄金月卡激活
    /// </summary>
    public bool bSuperGoldMenberActive = false;

    public List<long> PrivilegeStartTimeList = new List<long>(); //极品月卡、年卡相关-开始时间

    /// <summary>
    /// 购买礼包的 ID 集合
    /// </summary>
    public List<int> AlreadyBuyGiftBagIDList = new List<int>();
    
    #region 礼包B
    public int PackageBShopId = 0;//记录当前礼包的 ShopId

    /// <summary>
    /// Both static shortcuts read the instance returned by GDM.getSaveAbleData.
    /// </summary>
    public static int PackageBSavedShopId
    {
        get {
            return GDM.getSaveAbleData<GiftBagSaveData>().PackageBShopId;
        }
    }

    public long PackageBGenerateTime = 0;//记录生成的时间

    public static long PackageBSavedGenerateTime
    {
        get
        {
            return GDM.getSaveAbleData<GiftBagSaveData>().PackageBGenerateTime;
        }
    }
    #endregion
}
