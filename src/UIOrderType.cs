/// <summary>
/// Every value is explicit, so reordering keeps the numbers. 0 is unnamed.
/// </summary>
public enum UIOrderType
	{
		/// <summary>
		/// 游戏更新
		/// </summary>
		VersionUpdate = 1,
		/// <summary>
		/// 游戏公告
		/// </summary>
		Notice = 2,
		/// <summary>
		/// 签到
		/// </summary>
		SignIn = 3,
		/// <summary>
		/// 礼包
		/// </summary>
		GiftBag = 4
	}
