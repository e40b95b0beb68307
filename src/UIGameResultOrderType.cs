/// <summary>
/// Numbering starts at 1, so 0 names no order type.
/// </summary>
public enum UIGameResultOrderType
	{
		/// <summary>
		/// 幸运星
		/// </summary>
		LuckyStar = 1,
		/// <summary>
		/// 礼包
		/// </summary>
		GiftBag,
	}
