// Stand-in for the namespace JsonFx.Json of the outside library JsonFx: Cfg_CharacterConfig,
// Cfg_ChengHaoConfig, Cfg_ChestsConfig, Cfg_DailyQuestConfig, Cfg_ExchangeGenerateConfig,
// Cfg_ExchangeRangeConfig, Cfg_FriendNumRewardConfig, Cfg_GamingItemConfig, Cfg_GamingTaskConfig,
// Cfg_GuideConfig, Cfg_ItemConfig, Cfg_LotteryConfig, Cfg_MonsterConfig, Cfg_NewBossConfig,
// Cfg_OtherConfig, Cfg_PVPConfig, Cfg_PetConfig name it in a using line and use nothing from it,
// so it is declared here, empty.
namespace JsonFx.Json
{
}
