/// <summary>
/// Empty is 0, so a field that was never set reads as Empty. The other states follow as 1 to 3.
/// </summary>
public enum Silver_Box_State
{
	/// <summary>
	/// 银币箱子 空状态: 无银币箱子
	/// </summary>
	Empty = 0,
	/// <summary>
	/// 银币箱子 准备状态: 有银币箱子, 可以打开
	/// </summary>
	Ready,
	/// <summary>
	/// 银币箱子 打开状态: 箱子锁处于正在打开状态
	/// </summary>
	Opening,
	/// <summary>
	/// 银币箱子 打开状态: 箱子锁已经打开
	/// </summary>
	Opened,
}
