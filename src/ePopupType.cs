/// <summary>
/// Starts at 1, so 0 matches no popup type.
/// </summary>
public enum ePopupType
	{
		Close = 1,
		Order,		//顺序弹窗
		Poll,		//轮询弹窗
		Random		//随机弹窗
	}
