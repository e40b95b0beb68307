/*
 * Shows the effect object for every level up to the given one, hides the rest, and restarts the
 * particle systems of the shown ones.
 */
using UnityEngine;

public class MagicTowerEffectController : MonoBehaviour {
    [SerializeField]
    private GameObject[] m_arrLevelEffects;

    public void UpdateLevel(int iLevel)
    {
        int iLen = m_arrLevelEffects.Length;
        
        for (int i = 0; i < iLen; ++i)
        {
            if (m_arrLevelEffects[i] != null)
            {
                // Index i stands for a level: effect i is active when iLevel >= i. So level 0
                // shows only the first effect and a negative level hides them all.
                NGUITools.SetActive(m_arrLevelEffects[i], iLevel >= i);
                if(iLevel >= i)
                {
                    // Passing true includes inactive children, so particles under disabled
                    // sub-objects are restarted too.
                    ParticleSystem[] kArrPs = m_arrLevelEffects[i].GetComponentsInChildren<ParticleSystem>(true);
                    for (int j = 0; j < kArrPs.Length; ++j)
                    {
                        kArrPs[j].Play();
                    }
                }
            }
        }
    }
}
