using UnityEngine;

/// <summary>
/// What one run has earned so far. The values are static and watched (VarInt/VarFloat), so the
/// in-game pages subscribe once to OnChange and keep their subscription across runs: a new run
/// sets the values back to zero instead of making new objects.
/// </summary>
public class GameRoundInfo
{
    public static VarFloat Score = new VarFloat(0);
    public static VarFloat mRunDistance = new VarFloat(0);
    public static VarFloat mPlayTime = new VarFloat(0);

    /// <summary>
    /// Coins picked up; RealGoldNum is what they are worth after the double and triple coin
    /// privileges, and is what the result page credits.
    /// </summary>
    public static VarInt GoldNum = new VarInt(0);
    public static VarInt RealGoldNum = new VarInt(0);
    public static VarInt DiamondNum = new VarInt(0);

    public static VarInt KickObstacleNum = new VarInt(0);
    public static VarInt PickExchangeNum = new VarInt(0);
    public static VarInt PickPropNum = new VarInt(0);
    public static VarInt RedPocketItemCount = new VarInt(0);
    public static VarInt RunDistancesWithoutJump = new VarInt(0);

    public static void OnStartGame()
    {
        Score.Value = 0;
        mRunDistance.Value = 0;
        mPlayTime.Value = 0;
        GoldNum.Value = 0;
        RealGoldNum.Value = 0;
        DiamondNum.Value = 0;
        KickObstacleNum.Value = 0;
        PickExchangeNum.Value = 0;
        PickPropNum.Value = 0;
        RedPocketItemCount.Value = 0;
        RunDistancesWithoutJump.Value = 0;
    }

    /// <summary>
    /// Score multiplier of the run: the level of the selected scene, plus the pet's passive score
    /// skill and the owned super score items, never below 1 so a new player still scores; times
    /// MultiPointItemEffect.SCORE_MULTI while a MultiPoint prop lasts.
    /// </summary>
    public static int GetScoreMulti()
    {
        int iMulti = SceneUnlockSaveData.SceneLevel
                     + SingleTon<PetSkillManager>.Instance.ScoreMultiply
                     + GDM.getSaveAbleData<GameData>().ItemSocreMulti;
        iMulti = Mathf.Max(1, iMulti);
        if (PropItemEffectManager.GetItemEffect<MultiPointItemEffect>() != null)
        {
            iMulti *= MultiPointItemEffect.SCORE_MULTI;
        }
        return iMulti;
    }

    /// <summary>
    /// Worth of one picked coin: 3 with the triple coin privilege, 2 with the double, else 1.
    /// </summary>
    public static int GetGoldMulti()
    {
        GameData kData = GDM.getSaveAbleData<GameData>();
        if (kData.bHaveTripleCoin)
        {
            return 3;
        }
        return kData.bHaveDoubleCoin ? 2 : 1;
    }

    /// <summary>
    /// Real gold is raised before GoldNum, so the pages listening to GoldNum read the new total.
    /// </summary>
    public static void AddGold(int iNum)
    {
        RealGoldNum.Value += iNum * GetGoldMulti();
        GoldNum.Value += iNum;
    }

    /// <summary>
    /// Called each running frame with the distance moved and the time it took. The score grows by
    /// the distance times the score multiplier.
    /// </summary>
    public static void OnRun(float dDistance, float dTime, bool bNeverJumped)
    {
        mPlayTime.Value += dTime;
        mRunDistance.Value += dDistance;
        Score.Value += dDistance * GetScoreMulti();
        if (bNeverJumped)
        {
            RunDistancesWithoutJump.Value = Mathf.FloorToInt(mRunDistance.Value);
        }
    }
}
