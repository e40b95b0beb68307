/// <summary>
/// Identifiers for sound clips and music tracks, grouped in blocks. Members up to ScoreCounting and
/// from MainBackground1 on take implicit values, the rest explicit ones, so most values stay fixed
/// when lines move, but gaps such as 18 to 19, 26 to 29 and 73 to 75 are left unused.
/// </summary>
public enum Sound
{
    None = 0,
    
    /// <summary>
    /// Implicit run: sound_8_02 is 1 and ScoreCounting ends at 17. Inserting here shifts later
    /// members of the run, and a third added member reaches 20, duplicating Bg_Main, which C#
    /// accepts without error.
    /// </summary>
    sound_8_02, 
    sound_8_01,
    
    Hr_run_roll,
    Hr_run_leftFoot,
    Hr_run_rightFoot,
    Hr_run_jump,
    Hr_run_dodge,
    Hr_landing,
    Hr_stumble_side,
    Hr_stumble,
    
    
    sound_1_01,
    Hr_death_bodyfall,
    Hr_death_hitCam,
    Hr_H_kick,
    sound_2_01,
    Hr_powerUp,
    Hr_gui_cash,
    ScoreCounting,
    
    /// <summary>
    /// Background music takes 20 to 25.
    /// </summary>
    Bg_Main = 20,
    music02 = 21, 
    music03 = 22, 
    music04 = 23, 
    music05 = 24,
    music06 = 25,
    
    
    
    /// <summary>
    /// Boss sounds run 30 to 37 with 33 unused.
    /// </summary>
    Attack_Boss = 30,
    Attack_BossSkillA = 31,
    Xuli = 32,
    Boss_Dead = 34,
    Boss_Dying = 35,
    Boss_Leaving = 36,
    Boss_ShowUp = 37,

    LingDang_idle1 = 50,
    LingDang_idle2 = 51,
    LingDang_idle3 = 52,
    LingDang_item1 = 53,
    LingDang_item2 = 54,
    LingDang_prop1 = 55,
    LingDang_prop2 = 56,
    QianRui_idle1 = 57,
    QianRui_idle2 = 58,
    QianRui_idle3 = 59,
    QianRui_item1 = 60,
    QianRui_item2 = 61,
    QianRui_prop1 = 62,
    QianRui_prop2 = 63,
    TianJie_attack1 = 64,
    TianJie_debut1 = 65,
    WuLaLa_idle1 = 66,
    WuLaLa_idle2 = 67,
    WuLaLa_idle3 = 68,
    WuLaLa_item1 = 69,
    WuLaLa_item2 = 70,
    WuLaLa_prop1 = 71,
    WuLaLa_prop2 = 72,

	/// <summary>
	/// These values skip 78, so they do not form a continuous range.
	/// </summary>
	xinshou_down = 76,
	xinshou_lift = 77,
	xinshou_right = 79,
	xinshou_up = 80,
	xinshou_up2 = 81, 

    XuanWei_attack1 = 82,
    XuanWei_debut1 = 83,
    YuFeng_idle1 = 84,
    YuFeng_idle2 = 85,
    YuFeng_idle3 = 86,
    YuFeng_item1 = 87,
    YuFeng_item2 = 88,
    YuFeng_prop1 = 89,
    YuFeng_prop2 = 90,

    InGameNormal1 = 91,
    InGameNormal2 = 92,
    InGameHigh1 = 93,
    InGameHigh2 = 94,



    /// <summary>
    /// The sound_N_M series resumes at 95 with 104 and 112 unused; sound_4_01 and sound_7_01
    /// variants sit later, at 122 to 125.
    /// </summary>
    sound_1_02 = 95,
    sound_1_03 = 96,
    sound_1_04 = 97,

    sound_2_02 = 98,
    sound_2_03 = 99,

    sound_3_01 = 100,
    sound_3_02 = 101,
    sound_3_03 = 102,
    sound_3_04 = 103,


    sound_4_02 = 105,
    sound_4_03 = 106,
    Bg_GameOver = 107,

    sound_5_01 = 108,
    sound_5_02 = 109,

    sound_6_01 = 110,
    sound_6_02 = 111,

    sound_7_02 = 113,
    sound_7_03 = 114,
    sound_7_04 = 115,

    sound_8_03 = 116,
    sound_9_01 = 117,
    sound_10_01 = 118,
    sound_10_02 = 119,
    sound_11_01 = 120,
    sound_12_01 = 121,
    sound_4_01_1 = 122,
    sound_4_01_2 = 123,

    sound_7_01_1 = 124,
    sound_7_01_2 = 125,

    sound_7_05 = 126,

    sound_13_01_1 = 127,
    sound_13_01_2 = 128,
    JiJiTe_idle1 = 129,
    JiJiTe_idle2 = 130,
    JiJiTe_idle3 = 131,
    JiJiTe_item1 = 132,
    JiJiTe_item2 = 133,
    JiJiTe_prop1 = 134,
    JiJiTe_prop2 = 135,

    choujiang = 136,
    QianRui_Black_idle1 = 137,
    QianRui_Black_idle2 = 138,
    QianRui_Black_idle3 = 139,
    QianRui_Black_item1 = 140,
    QianRui_Black_item2 = 141,
    QianRui_Black_prop1 = 142,
    QianRui_Black_prop2 = 143,
    LingDangHeiHua_idle1 = 144,
    LingDangHeiHua_idle2 = 145,
    LingDangHeiHua_idle3 = 146,
    LingDangHeiHua_item1 = 147,
    LingDangHeiHua_item2 = 148,
    LingDangHeiHua_prop1 = 149,
    LingDangHeiHua_prop2 = 150,
    LingDangNinja_idle1 = 151,
    LingDangNinja_idle2 = 152,
    LingDangNinja_idle3 = 153,
    LingDangNinja_item1 = 154,
    LingDangNinja_item2 = 155,
    LingDangNinja_prop1 = 156,
    LingDangNinja_prop2 = 157,
    NanRenZhe_idle1 = 158,
    NanRenZhe_idle2 = 159,
    NanRenZhe_idle3 = 160,
    NanRenZhe_item1 = 161,
    NanRenZhe_item2 = 162,
    NanRenZhe_prop1 = 163,
    NanRenZhe_prop2 = 164,
    QianRui_HaiDao_idle1 = 165,
    QianRui_HaiDao_idle2 = 166,
    QianRui_HaiDao_idle3 = 167,
    QianRui_HaiDao_item1 = 168,
    QianRui_HaiDao_item2 = 169,
    QianRui_HaiDao_prop1 = 170,
    QianRui_HaiDao_prop2 = 171,

    /// <summary>
    /// These count on from QianRui_HaiDao_prop2 = 171, taking 172 to 179; a new explicit value in
    /// that span would duplicate one of them without error.
    /// </summary>
    MainBackground1,
    MainBackground2,
    InGameHighlight1,
    InGameHighlight2,
    Hr_run_change_left,
    Hr_run_change_right,
    Hr_broy_hit_game_crash,
    Hr_broy_hit_game_replicate,

    /// <summary>
    /// Max is 180, one more than the highest member. It moves up whenever a member is appended
    /// before it.
    /// </summary>
    Max
}

/// <summary>
/// No member is 0, so default(SoundType) names no member; Max follows GameEffectsMusic as 3.
/// </summary>
public enum SoundType
{
	BackgroundMusic = 1,
	GameEffectsMusic = 2,
	Max
}
