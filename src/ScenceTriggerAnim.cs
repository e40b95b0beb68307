/*
 * Holds an Animation reference and receives trigger entries, but takes no action on them.
 */
using UnityEngine;

public class ScenceTriggerAnim : MonoBehaviour
{
    public Animation ani;

    void OnTriggerEnter(Collider collider)
    {
    }
}
