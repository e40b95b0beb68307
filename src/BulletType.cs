/*
 * Two bullet kinds; DirectionBullet is the default because it equals 0.
 */
using ProtoBuf;


public enum BulletType
{
    DirectionBullet = 0,
    PointBullet = 1
}
