/*
 * Tracks two timed memberships, index 0 diamond and index 1 gold, plus privileges, storing their
 * timestamps in GiftBagSaveData. Registration writes a start time. IsMember then requires a
 * purchased gift-bag id and a current time between the start and midnight of the day after start
 * plus one month. GetMemberRewardToday grants one reward per calendar day and ends the membership
 * on the claim made one month after the start. IsMember clears the saved state itself whenever the
 * time is outside the window, so a simple check can also reset and save data. Instance is created
 * on first access.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MemberManager
{
	/// <summary>
	/// Member indexes: 0 the diamond membership, 1 the gold one.
	/// </summary>
	public static class MEMBER_PRIVILEGE
	{
		public const int sevenDaysReward = 0;
		public const int fourteenDaysReward = 1;
	}

	public const int GOLD_GIFT_BAG_ID = 30035;

	public const int DIAMOND_GIFT_BAG_ID = 30034;

	/// <summary>
	/// Holds the same value as GOLD_GIFT_BAG_ID, so the gold and super-gold checks match the same
	/// list entry.
	/// </summary>
	public const int SUPER_GOLD_GIFT_BAG_ID = 30035;

	private const int GOLD_REWARD_ID = 50094;

	private const int DIAMOND_REWARD_ID = 50093;

	public const int SUPER_GOLD_REWARD_ID = 50141;

	private static MemberManager _instance;

	public MemberManager()
	{
	}

	public static MemberManager Instance
	{
		get
		{
			if (null == MemberManager._instance)
			{
				MemberManager._instance = new MemberManager();
			}
			return MemberManager._instance;
		}
	}

	public void RegisterMember(int index)
	{
		// The last reward time is set to one day before now, so CanGetMemberRewardToday sees an
		// earlier calendar day and allows a claim on the registration day.
		GDM.getSaveAbleData<GiftBagSaveData>().memberStartTime[index] = ServerTime.Instance.CurrentTimeStamp;
		GDM.getSaveAbleData<GiftBagSaveData>().memberLastGetRewardTime[index] = Utils.GetTimeStampByDateTime(ServerTime.Instance.CurrentDateTime.AddDays(-1.0));
		Debug.Log(string.Concat(new object[]
		{
			"Register index :",
			index,
			"-  startTime:",
			ServerTime.Instance.CurrentDateTime,
			"  lastRewardTime:",
			ServerTime.Instance.CurrentDateTime.AddDays(-1.0)
		}));
		GDM.Save(SAVE_DATA_TYPE.GiftBagSaveData);
	}

	public void RegisterSuperGoldMember()
	{
		// Removing and re-adding the id moves it to the end of the list, and nothing changes when
		// it is absent; this method does not save.
		if (GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains(MemberManager.SUPER_GOLD_GIFT_BAG_ID))
		{
			GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Remove(MemberManager.SUPER_GOLD_GIFT_BAG_ID);
			GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Add(MemberManager.SUPER_GOLD_GIFT_BAG_ID);
		}
	}

	public void RegisterPrivilege(int index)
	{
		// The index is used without a range check, unlike in isPrivilege.
		GDM.getSaveAbleData<GiftBagSaveData>().PrivilegeStartTimeList[index] = ServerTime.Instance.CurrentTimeStamp;
		GDM.Save(SAVE_DATA_TYPE.GiftBagSaveData);
	}

	/// <summary>
	/// Returns 1 when today's reward was granted and membership continues, 0 when the member
	/// already claimed today, and -1 when the player is not a member or the claim just ended the
	/// membership, in which case save data is cleared.
	/// </summary>
	public int GetMemberRewardToday(int index)
	{
		if (this.IsMember(index))
		{
			if (this.CanGetMemberRewardToday(index))
			{
				int rewardId;
				if (index == 0)
				{
					rewardId = MemberManager.DIAMOND_REWARD_ID;
				}
				else
				{
					// The gold index grants the super-gold reward instead while
					// bSuperGoldMenberActive is set.
					rewardId = ((!GDM.getSaveAbleData<GiftBagSaveData>().bSuperGoldMenberActive) ? MemberManager.GOLD_REWARD_ID : MemberManager.SUPER_GOLD_REWARD_ID);
				}
				PlayerItemManager.AddItemsByRewardId(rewardId, (index != 0) ? FlowReason.WeekCardReward : FlowReason.MonthCardReward, true, true, null, "物品获得", "确定", false, string.Empty);
				GDM.getSaveAbleData<GiftBagSaveData>().memberLastGetRewardTime[index] = ServerTime.Instance.CurrentTimeStamp;
				GDM.Save(SAVE_DATA_TYPE.GiftBagSaveData);
				DateTime noralTime = TimeUtils.GetNoralTime(string.Empty + GDM.getSaveAbleData<GiftBagSaveData>().memberLastGetRewardTime[index]);
				DateTime noralTime2 = TimeUtils.GetNoralTime(string.Empty + GDM.getSaveAbleData<GiftBagSaveData>().memberStartTime[index]);
				// The claim made on the calendar date one month after the start ends the
				// membership; for example, a start on Jan 10 makes a claim on Feb 10 the last one.
				DateTime date = noralTime2.AddMonths(1).Date;
				bool flag = date == noralTime.Date;
				if (flag)
				{
					this.ClearMemberSaveData(index);
					return -1;
				}
				return 1;
			}
			return 0;
		}
		this.ClearMemberSaveData(index);
		return -1;
	}

	/// <summary>
	/// For index 0 it removes the diamond bag id; for index 1 it removes the gold and super-gold
	/// ids and the super-gold flag. Both paths zero the two timestamps and save.
	/// </summary>
	private void ClearMemberSaveData(int index)
	{
		DebugController.Log(DebugType.GameData, "ClearGoldMemberSaveData()", null);
		GiftBagSaveData saveAbleData = GDM.getSaveAbleData<GiftBagSaveData>();
		if (index == 0)
		{
			if (saveAbleData.AlreadyBuyGiftBagIDList.Contains(MemberManager.DIAMOND_GIFT_BAG_ID))
			{
				GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Remove(MemberManager.DIAMOND_GIFT_BAG_ID);
			}
		}
		else if (index == 1)
		{
			if (saveAbleData.AlreadyBuyGiftBagIDList.Contains(MemberManager.GOLD_GIFT_BAG_ID))
			{
				GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Remove(MemberManager.GOLD_GIFT_BAG_ID);
			}
			if (saveAbleData.AlreadyBuyGiftBagIDList.Contains(MemberManager.SUPER_GOLD_GIFT_BAG_ID))
			{
				GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Remove(MemberManager.SUPER_GOLD_GIFT_BAG_ID);
			}
			saveAbleData.bSuperGoldMenberActive = false;
		}
		saveAbleData.memberStartTime[index] = 0L;
		saveAbleData.memberLastGetRewardTime[index] = 0L;
		saveAbleData.Save();
	}

	public void ClearPrivilegeSaveData(int index)
	{
		GDM.getSaveAbleData<GiftBagSaveData>().PrivilegeStartTimeList[index] = 0L;
		GDM.Save(SAVE_DATA_TYPE.GiftBagSaveData);
	}

	public bool IsMember(int index)
	{
		DateTime noralTime = TimeUtils.GetNoralTime(string.Empty + GDM.getSaveAbleData<GiftBagSaveData>().memberStartTime[index]);
		DateTime dateTime = noralTime.AddMonths(1);
		DateTime currentDateTime = ServerTime.Instance.CurrentDateTime;
		// The window ends at midnight on the day after start plus one month; for example, a start
		// on Mar 5 at 14:00 gives Apr 5 at 14:00 plus a day, truncated to Apr 6 at 00:00.
		DateTime date = dateTime.AddDays(1.0).Date;
		bool flag = GDM.getSaveAbleData<GiftBagSaveData>().AlreadyBuyGiftBagIDList.Contains((index != 0) ? MemberManager.SUPER_GOLD_GIFT_BAG_ID : MemberManager.DIAMOND_GIFT_BAG_ID);
		bool flag2 = currentDateTime >= noralTime && currentDateTime <= date;
		// Clearing depends only on the time window and happens even when the purchased id is still
		// in the list.
		if (!flag2)
		{
			this.ClearMemberSaveData(index);
		}
		return flag && flag2;
	}

	public bool isPrivilege(int index)
	{
		GiftBagSaveData saveAbleData = GDM.getSaveAbleData<GiftBagSaveData>();
		// A null list or an index past its end reports no privilege and clears nothing.
		if (saveAbleData.PrivilegeStartTimeList != null && saveAbleData.PrivilegeStartTimeList.Count > index)
		{
			DateTime noralTime = TimeUtils.GetNoralTime(string.Empty + GDM.getSaveAbleData<GiftBagSaveData>().PrivilegeStartTimeList[index]);
			DateTime dateTime = noralTime.AddMonths(1);
			DateTime currentDateTime = ServerTime.Instance.CurrentDateTime;
			DateTime date = dateTime.AddDays(1.0).Date;
			return currentDateTime >= noralTime && currentDateTime <= date;
		}
		return false;
	}

	public bool CanGetMemberRewardToday(int index)
	{
		if (this.IsMember(index))
		{
			DateTime currentDateTime = ServerTime.Instance.CurrentDateTime;
			DateTime noralTime = TimeUtils.GetNoralTime(string.Empty + GDM.getSaveAbleData<GiftBagSaveData>().memberLastGetRewardTime[index]);
			// Both tests must pass: the last claim is earlier than now and falls on an earlier
			// calendar day.
			if (noralTime < currentDateTime && noralTime.Date < currentDateTime.Date)
			{
				return true;
			}
		}
		return false;
	}
}
