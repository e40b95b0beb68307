/*
 * Switches purchases between SMS and third-party payment once failures pile up. Callers increment
 * the public failure counters. CurPayTypeShouldPay compares the counter for the current channel
 * with a limit taken from the server's kind-4 config and changes channel when that limit is
 * reached. Save stores a successful type in the character save data and clears both counters.
 */
using UnityEngine;

public class PollPayTypeMgr{

	private static PollPayTypeMgr instance;

	public static PollPayTypeMgr Instance
	{
		get{ 
			if (instance == null)
				instance = new PollPayTypeMgr ();
			return instance;
		}
	}


	/// <summary>
	/// The limit is chargeFailed of the first kind-4 entry; with no entries it is 0, which also
	/// makes isOpenPollPayType false.
	/// </summary>
	public int GetChargeFailedCount()
	{
		PollPayTypeData[] arrData = SingleTon<ServerConfig>.Instance.GetPollPayTypeData ();
		if (arrData == null || arrData.Length == 0)
			return 0;

		return arrData [0].chargeFailed;
	}

	public void Reset()
	{
		payFailCountWithSMS = 0;
		payFailCountWithThirdParty = 0;
	}

	public void Init()
	{
		NowPayType = PayType.SMS;
		payFailCountWithSMS = 0;
		payFailCountWithThirdParty = 0;
	}

	public int payFailCountWithSMS;
	public int payFailCountWithThirdParty;

	public bool isOpenPollPayType
	{
		get{ 
			if (GetChargeFailedCount () == 0)
				return false;
			return true;
		}
	}

	public PayType NowPayType = PayType.SMS;
	public PayType CurPayTypeShouldPay()
	{
		PayType payType = (PayType)GDM.getSaveAbleData<CharacterSaveData> ().CurrentSuccessPayType;
		Debug.LogError ("CurPayTypeShouldPay payFailCountWithSMS=" + payFailCountWithSMS + " payFailCountWithThirdParty" + payFailCountWithThirdParty + "payType" + payType.ToString ());
		// With no failures recorded, the last successful type is reused. Example with a limit of 3
		// on SMS: SMS counts of 1 and 2 keep SMS, and at 3 the counters reset and ThirdParty is
		// returned.
		if (payFailCountWithSMS == 0 && payFailCountWithThirdParty == 0)
			return payType;

		int mTryTimes = GetChargeFailedCount ();
		if (NowPayType == PayType.SMS) {
			if (payFailCountWithSMS < mTryTimes) {
				return PayType.SMS;
			}
			else
			{
				Reset ();
				NowPayType = PayType.ThirdParty;
				return PayType.ThirdParty;
			}

		} else if (NowPayType == PayType.ThirdParty) {
			if (payFailCountWithThirdParty < mTryTimes) {
				return PayType.ThirdParty;
			}
			else
			{
				Reset ();
				NowPayType = PayType.SMS;
				return PayType.SMS;
			}
		} else {
			return PayType.None;
		}
	}

	/// <summary>
	/// Clears the counters and makes paytype current, so the next call reuses it until new failures
	/// are counted.
	/// </summary>
	public void Save(PayType paytype)
	{
		Reset ();
		NowPayType = paytype;
		GDM.getSaveAbleData<CharacterSaveData> ().CurrentSuccessPayType = (int)paytype;
		GDM.Save (SAVE_DATA_TYPE.CharacterSaveData);
	}

}
