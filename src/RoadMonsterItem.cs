using System.Collections;
using UnityEngine;

/// <summary>
/// A monster on the monster road (MonsterRoad): laid with its piece, it takes the model of the
/// monster m_iMonsterId from MonsterPreLoader's pool, whose BaseMonsterAIController wakes as the
/// player comes near; the model goes back to the pool with the piece.
/// </summary>
public class RoadMonsterItem : RoadPoolItem
{
    [SerializeField]
    private int m_iMonsterId = 1;

    private MonsterModelController m_kMonster;

    public MonsterModelController Monster
    {
        get { return m_kMonster; }
    }

    public override void AfterSetPositionInfos()
    {
        m_kMonster = MonsterPreLoader.Instance.CreateMonsterModel(m_iMonsterId, transform);
        if (m_kMonster != null)
        {
            m_kMonster.GetComponent<BaseMonsterAIController>().Init(m_kMonster);
        }
    }

    public override IEnumerator AfterSetPositionInfosIEnumerator()
    {
        AfterSetPositionInfos();
        yield return null;
    }

    public override void OnDespawnRoadPoolItem()
    {
        base.OnDespawnRoadPoolItem();
        if (m_kMonster != null)
        {
            MonsterPreLoader.Instance.RecyleMonsterModel(m_kMonster);
            m_kMonster = null;
        }
    }
}
