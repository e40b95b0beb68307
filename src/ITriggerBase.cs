/*
 * Reads and writes a trigger's settings as a TriggerBaseStruct.
 */
using UnityEngine;

public interface ITriggerBase
{
    TriggerBaseStruct GetStringData();
    void SetStringData(TriggerBaseStruct data);
}
