/*
 * Writes in-battle bonus figures to NGUI labels (boss score, boss damage and the difficulty bonus
 * percentage) and shows or hides the PvP time root.
 */
using UnityEngine;

/// <summary>
/// 战斗中的加成
/// </summary>
public class BossAddiveUI : MonoBehaviour {

    [SerializeField]
    private UILabel mDamageValue;
    [SerializeField]
    private UILabel mDiffucultAddiveValue;
    [SerializeField]
    private UILabel mInBossScore;
    [SerializeField]
    private GameObject pvpRoot;

    public void UpdateBossScore(int score)
    {
        mInBossScore.text = "" + score;
    }

    public void UpdateBossDamage(int damage)
    {
        mDamageValue.text = "" + damage;
    }

    public void UpdateBossDifficultAddive(float percent)
    {
        // Rounds to the nearest whole number before the percent sign is added, e.g. 12.6 shows as
        // 13%.
        mDiffucultAddiveValue.text = "" + Mathf.RoundToInt(percent) + "%";
    }

    public void ShowPvpTime(bool show)
    {
        pvpRoot.SetActive(show);
    }
}
