/// <summary>
/// Actions a notice can take, numbered implicitly 1 to 4; no member is 0.
/// </summary>
public enum NoticeOperateType
{
	OpenActivity	= 1	,
	Item				,
	Close				,
	NoResponse			,
}
