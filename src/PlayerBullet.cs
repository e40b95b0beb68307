/*
 * Flies a pooled bullet outward from its spawn point along a heading, weaving sideways and bobbing
 * vertically by two animation curves, then hands it back to SkillControl after 30 units. Init must
 * run before the first Update because it records the start point and precomputes pitch angles from
 * the vertical curve's keys.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour
{
    Vector3 startPos;
    public Cfg_PlayerSkillConfig playerSkillConfig;

    public float Speed = 20;

    public float swing = 3;

    public float MaxY = 3;

    public bool bBolletRotate;

    public float cycleDistance = 20;

    private float destroyDistance = 30;

    [HideInInspector] public string BulletPath;

    [HideInInspector] public int Demage;
    public float angle;

    public AnimationCurve MoveCurv;

    public AnimationCurve YCurv;

    float DistanceToStart;

    Vector3 CurPos;
    Vector3 StartPos;
    Vector3 TargetPos;

    float Length;
    float[] KeyframeAngles;


    public void Init(string path, int damage)
    {
        Demage = damage;
        BulletPath = path;
        CurPos = transform.position;

        StartPos = transform.position;

        Length = cycleDistance;

        DistanceToStart = 0;

        var list = YCurv.keys;
        KeyframeAngles = new float[list.Length];
        for (int i = 0; i < list.Length; i ++)
        {
            // Each key's incoming slope, scaled by -10, becomes the pitch in degrees used when the
            // bullet rotates to follow the curve.
            KeyframeAngles[i] = -10*list[i].inTangent;
        }
    }

    void Update()
    {       
        //计算角度的值
        float angle = 0;

        // This is the fraction of the current sway cycle travelled: 25 units with a 20-unit cycle
        // gives 0.25.
        var timeKey = DistanceToStart%cycleDistance / cycleDistance;
        float newsWing = MoveCurv.Evaluate(timeKey) * swing;

        CurPos = transform.position;
        var MoveVector = Time.deltaTime * Speed;
        DistanceToStart += MoveVector;

        // The field angle is the yaw heading in degrees. Forward travel goes along (sin, cos) in x
        // and z and the sway goes along (cos, -sin), so a heading of 0 moves along z and sways
        // along x.
        var sinHudu = Mathf.Sin(Mathf.Deg2Rad * this.angle);
        var cosHudu = Mathf.Cos(Mathf.Deg2Rad * this.angle);
        var rZ = DistanceToStart * sinHudu;
        var rX = DistanceToStart * cosHudu;

        var moveX = newsWing * cosHudu;
        var moveZ = -newsWing * sinHudu;

        //move local
        CurPos = new Vector3(moveX + rZ, transform.position.y, rX + moveZ);

        //Y的位置
        var yTimeKey = DistanceToStart%Length / Length;
        float TargetYPos = YCurv.Evaluate(yTimeKey) * MaxY;

        if (bBolletRotate)
        {
            int curFrameInex = 0;
            // Pitch is interpolated between the two keys around the current time; at the first
            // key, or with no later key, it stays 0.
            for (int i = 0; i < YCurv.keys.Length; i++)
            {
                if (YCurv.keys[i].time >= yTimeKey)
                {
                    curFrameInex = i;
                    break;
                }
            }

            if (curFrameInex > 0)
            {
                int lastFrameInex = curFrameInex - 1;
                angle = Mathf.Lerp(KeyframeAngles[lastFrameInex], KeyframeAngles[curFrameInex], (yTimeKey - YCurv.keys[lastFrameInex].time) / (YCurv.keys[curFrameInex].time - YCurv.keys[lastFrameInex].time));
            }

            transform.localEulerAngles = new Vector3(angle, 0, 0);
        }

        CurPos.y = TargetYPos;

        // At the default speed of 20 this happens after 1.5 seconds. Offsets are added to
        // StartPos, so the height is StartPos.y plus the curve value.
        if (DistanceToStart>destroyDistance)
        {
            ISingleton<SkillControl>.Instance.DespawnSkill(BulletPath,transform);
        }
        else
        {
            transform.position = CurPos + StartPos;
        }

    }
}
