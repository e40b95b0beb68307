using UnityEngine;

/// <summary>
/// A road object whose settings are kept in the road data as a TriggerBaseStruct: the track piece
/// (or the RoadObjectGenerate that spawned it) hands them over through SetStringData after the
/// object is placed, and GetStringData writes them back out for the road editor.
/// </summary>
public abstract class IRoadObject : RoadPoolItem
{
    public abstract TriggerBaseStruct GetStringData();

    public abstract void SetStringData(TriggerBaseStruct data);
}
