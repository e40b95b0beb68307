/*
 * Singleton holding three color tables and resolving which title config applies to a score by
 * scanning ConfigData's title list from the start.
 */
using UnityEngine;

public class ChengHaoMgr :SingleTon<ChengHaoMgr>
{
    //三个内部区域的上部分颜色
    public Color[] insideUpColorArray = new Color[]
    {
         new Color(255 / 255f,255 /255f,255 /255f),
         new Color(255 / 255f,255 / 255f,255 / 255f),
         new Color(255 / 255f,228 / 255f,210 / 255f),
         new Color(185 / 255f,255 / 255f,118 / 255f),
            new Color(255 / 255f,253 / 255f,186 / 255f)
    };
    //三个内部区域的下部分颜色（这里的下部分是指上部分的下部分：称谓下部分）
    public Color[] insideDownColorArray = new Color[]
    {
        new Color(128 / 255f,192 / 255f,255 / 255f),
         new Color(135 / 255f,135 / 255f,135/ 255f),
         new Color(255 / 255f,69 / 255f,0),
         new Color(255 / 255f,100 / 255f,0),
         new Color(255 / 255f,129 / 255f,32 / 255f) 
    };
    /// <summary>
    /// Each channel is a 0-255 value divided by 255 to get Unity's 0-1 range; the fourth argument
    /// gives alpha 1, which the three-argument constructor used above also gives.
    /// </summary>
    public Color[] OutSideColorArray = new Color[]
    {
        new Color(  0 / 255f, 1 / 255f, 19 / 255f, 255/255f),
        new Color(51 / 255f,51 / 255f,51 / 255f,255/255f),
        new Color(56 / 255f,0 ,0,255/255f),
        new Color( 56 / 255f,11 / 255f,0,255/255f),
        new Color( 118 / 255f,23 / 255f,0,255/255f)
    };
    /// <summary>
    ///  根据分数获取应有的称号
    /// </summary>
    /// <param name="score"></param>
    /// <returns></returns>
    public Cfg_ChengHaoConfig GetChengHaoConfigByScore(int score)
    {
        // Starting at 0 means a score below every threshold still gets the first entry; the loop
        // keeps the last entry whose UnlockScore is met and stops at the first that is not.
        // Thresholds 0, 100, 500 with score 250 give index 1; an empty list makes the final lookup
        // throw.
        int tempIndex = 0; 
        for(int i = 0;i < ConfigData.Instance.ChengHaoConfigList.Count; i++)
        {
           if(score >= ConfigData.Instance.ChengHaoConfigList[i].UnlockScore)
           tempIndex = i;
           else
           break;
        }
        return ConfigData.Instance.ChengHaoConfigList[tempIndex];
    }
    /// <summary>
    /// 获取最需的称谓
    /// </summary>
    /// <returns></returns>
    public Cfg_ChengHaoConfig GetCurChengHaoConfig()
    {
        // Same scan as GetChengHaoConfigByScore, run against the saved best score.
        int tempIndex = 0;
        for (int i = 0; i < ConfigData.Instance.ChengHaoConfigList.Count; i++)
        {
            if (GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore >= ConfigData.Instance.ChengHaoConfigList[i].UnlockScore)
                tempIndex = i;
            else
                break;
        }
        return ConfigData.Instance.ChengHaoConfigList[tempIndex];
    }
}
