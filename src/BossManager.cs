/*
 * Singleton holding one public flag, bBossActive, which starts false.
 */
using UnityEngine;


/// <summary>
/// BOSS的具体接口
/// </summary>
public class BossManager : SingleTon<BossManager> 
{
    public bool bBossActive = false;

    public BossManager()
    {
    }
}
