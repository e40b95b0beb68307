/// <summary>
/// MessageCommand 消息的命令
/// </summary>
public class MessageCommand
{
	/// <summary>
	/// 更新道具
	/// </summary>
	public const string UPDATE_ITEM = "UPDATE_ITEM";

	/// <summary>
	/// These are const, so each value is copied into every place that uses it. Each value spells
	/// its name exactly, and no two values may be equal, or two commands would share one message.
	/// </summary>
	public const string UPDATE_PVP_ITEM = "UPDATE_PVP_ITEM";

	public const string UPDATE_WECHAT_INFO = "UPDATE_WECHAT_INFO";

	/// <summary>
	/// 设置宠物页面的宠物ID
	/// </summary>
	public const string SET_PET_PAGE_CENTER_ID = "SET_PET_PAGE_CENTER_ID";

	/// <summary>
	/// 签到成功
	/// </summary>
	public const string SIGN_SUCCESS = "SIGN_SUCCESS";

	/// <summary>
	/// 更新签到界面
	/// </summary>
	public const string UPDATE_SIGN_SCREEN = "UPDATE_SIGN_SCREEN";

	/// <summary>
	/// 获得抽奖结果
	/// </summary>
	public const string GET_LUCKDRAW_RESULT = "GET_LUCKDRAW_RESULT";

	public const string UPDATE_NEARBY_INFO = "UPDATE_NEARBY_INFO";
	public const string UPDATE_GIFT_SHOP = "UPDATE_GIFT_SHOP";
	public const string CHAGE_SHOP_TAB = "CHAGE_SHOP_TAB";

	public const string UPDATE_CHARACTER_PAGE = "UPDATE_CHARACTER_PAGE";

	public const string CLOSE_SCREEN = "CLOSE_SCREEN";

	/// <summary>
	/// 升级建筑成功
	/// </summary>
	public const string UPGRADE_BUILDING_SUCCESS = "UPGRADE_BUILDING_SUCCESS";

	/// <summary>
	/// 隐藏升级界面
	/// </summary>
	public const string HIDE_UPGRADE_BUILDING_SCREEN = "HIDE_UPGRADE_BUILDING_SCREEN";

	/// <summary>
	/// 显示升级界面
	/// </summary>
	public const string SHOW_UPGRADE_BUILDING_SCREEN = "SHOW_UPGRADE_BUILDING_SCREEN";

	/// <summary>
	/// 更新每日任务界面
	/// </summary>
	public const string UPDATE_DAILY_QUEST_SCREEN = "UPDATE_DAILY_QUEST_SCREEN";

	public const string UPDATE_SHOP_BANNER = "UPDATE_SHOP_BANNER";

	public const string UPDATE_LUCKY_STAR = "UPDATE_LUCKY_STAR";

	//新手任务U
	public const string UPDATE_NEW_PLAYER_TASK_PRO = "UPDATE_NEW_PLAYER_TASK_PRO";
	/// <summary>
	/// Members of the group under the comment above share the UPDATE_NEW_PLAYER_TASK_ prefix in
	/// both name and value.
	/// </summary>
	public const string UPDATE_NEW_PLAYER_TASK_ITEM = "UPDATE_NEW_PLAYER_TASK_ITEM";
	public const string UPDATE_NEW_PLAYER_TASK_GRID = "UPDATE_NEW_PLAYER_TASK_GRID";

	//成就
	public const string UPDATE_ACHIEVEMENT_ITEM = "UPDATE_ACHIEVEMENT_ITEM";
	public const string UPDATE_ACHIEVEMENT_GRID = "UPDATE_ACHIEVEMENT_GRID";

	public const string UPDATE_LOTTERY_PAGE = "UPDATE_LOTTERY_PAGE";

	public const string UPDATE_TICKET_NUM = "UPDATE_TICKET_NUM";

	/// <summary>
	/// 刷新分享按钮
	/// </summary>
	public const string UPDATE_SHARE_BTN = "UPDATE_SHARE_BTN";
	/// <summary>
	/// The summary above belongs to UPDATE_SHARE_BTN only.
	/// </summary>
	public const string GET_LUCKDRAW_DATA_SUCCESS = "GET_LUCKDRAW_DATA_SUCCESS";

	/// <summary>
	/// 更新商品ID
	/// </summary>
	public const string UPDATE_PRODUCTID = "UPDATE_PRODUCTID";

	public const string PVPSHOP_BUY_SUCCESS = "PVPSHOP_BUY_SUCCESS";

	/// <summary>
	/// 解锁角色
	/// </summary>
	public const string UNLOCK_CHARCTER = "UNLOCK_CHARCTER";

	/// <summary>
	/// 解锁宠物
	/// </summary>
	public const string UNLOCK_PET = "UNLOCK_PET";

	/// <summary>
	/// 微信绑定成功
	/// </summary>
	public const string BIND_WECHAT_SUCCESS = "BIND_WECHAT_SUCCESS";

	/// <summary>
	/// 更新历史最高分
	/// </summary>
	public const string UPDATE_HIGHEST_SCROE = "UPDATE_HIGHEST_SCROE";

	public const string UPDATE_MAIN_SCORE_MULTIPLYPOINT = "UPDATE_MAIN_SCORE_MULTIPLYPOINT";

	

	/// <summary>
	/// 开始游戏
	/// </summary>
	public const string START_RUN = "START_RUN";

	/// <summary>
	/// 开始教学吃宠物攻击
	/// </summary>
	public const string GUIDE_PET_ATTACK_START = "GUIDE_PET_ATTACK_START";

	/// <summary>
	/// 完成每日任务
	/// </summary>
	public const string FINISH_DAILY_TASK = "FINISH_DAILY_TASK";

	/// <summary>
	/// 升级角色
	/// </summary>
	public const string UPGRADE_CHARACTER = "UPGRADE_CHARACTER";
    
	/// <summary>
	/// 获得宝箱
	/// </summary>
	public const string GET_BOX = "GET_BOX";

	/// <summary>
	/// 开始解锁场景（在PlayerController的UpdateNewSceneAnim下播放动画）
	/// </summary>
	public const string START_UNLOCK_SCENE_ANIM = "START_UNLOCK_SCENE_ANIM";

	/// <summary>
	/// 开始播放建造成功特效
	/// </summary>
	public const string START_PLAY_BUILD_SUCCESS_EFFECT = "START_PLAY_BUILD_SUCCESS_EFFECT";

	public const string NEWBOSS_GET_HURT = "NEWBOSS_GET_HURT";

	/// <summary>
	/// 更新PVP按钮信息
	/// </summary>
	public const string UPDATE_MY_PVP_INFO = "UPDATE_MY_PVP_INFO";

	/// <summary>
	/// 获得游戏内道具
	/// </summary>
	public const string GET_GAMING_ITEM_IN_GAME = "GET_GAMING_ITEM_IN_GAME";

	/// <summary>
	/// 兑换礼物
	/// </summary>
	public const string Get_Exchange_Item = "Get_Exchange_Item";

    /// <summary>
    /// 宠物增加能量
    /// </summary>
    public const string PET_ADD_ENERGY = "PET_ADD_ENERGY";
	
	/// <summary>
	/// 宠物能量更新
	/// </summary>
	public const string PET_UPDATE_ENERGY = "PET_UPDATE_ENERGY";

	/// <summary>
	/// 宠物 id更新
	/// </summary>
	public const string PET_ID_ONCHANGE = "PET_ID_ONCHANGE";

	/// <summary>
	/// 宠物 强化level更新
	/// </summary>
	public const string PET_STRENGLEVEL_ONCHANGE = "PET_STRENGLEVEL_ONCHANGE"; 

	/// <summary>
	/// 宠物UI表现
	/// </summary>
	public const string PET_UI_SKILL_EFFECT = "PET_UI_SKILL_EFFECT";

    /// <summary>
    /// 宠物技能状态更新
    /// </summary>
    public const string PET_UPDATE_SKILL_STATE = "PET_UPDATE_SKILL_STATE";
}
