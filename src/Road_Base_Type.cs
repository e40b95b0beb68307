/*
 * Road section kinds numbered implicitly from Start = 0; Max, implicitly 15, counts the real
 * kinds.
 */
using System;

[Serializable]
public enum Road_Base_Type
{
	Start = 0,
	Level1Items,
	Level2Items,
	PreBoss,
	Boss,
	AfterBoss,
	PreReward,
	Reward,
	AfterReward,
	NormalSwitch,
	NormalRoad,
	GuideRoad,
	SwitchSkin,
	GuideRoadPreBoss,
	GuideRoadBoss,
	Max,
}
