/*
 * Sweeps a trigger volume 35 units toward negative z at 30 units per second, then deactivates it.
 * Each pooled road item it touches is despawned with an explosion effect and counted as a kicked
 * obstacle.
 */
using UnityEngine;

public class ClearEffect : MonoBehaviour
{
    private const float speed = 30;
    private Vector3 endPos;

    void Start()
    {

    }

    void OnTriggerEnter(Collider collider)
    {
        RoadPoolItem item = RoadPoolItem.GetRoadPoolItem2Despawn(collider.gameObject);
        if (item != null)
        {
            Quaternion aquaternion = PlayerController.Instance.transform.rotation;
            SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.BeanExplosion, null, 10, transform.position, aquaternion);
            RoadPackage.DespawnRoadPoolItem(item);
            GameRoundInfo.KickObstacleNum.Value += 1;

            // The single-run quest gets the round's running total, while the cumulative quest gets
            // only this one kick.
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Single_Kick_Obstacle, GameRoundInfo.KickObstacleNum.Value, false);
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Kick_Obstacle, 1, false);
        }
    }

    void OnEnable()
    {
        // The target is fixed on each enable, so a reused object travels from wherever it was
        // re-enabled; 35 units at speed 30 takes about 1.17 seconds.
        endPos = new Vector3(transform.position.x, transform.position.y, transform.position.z - 35);
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, endPos, speed * Time.deltaTime);

        if (Vector3.Distance(transform.position, endPos) < 0.1f)
        {
            gameObject.SetActive(false);
        }
    }
}
