/*
 * Component whose OnShow hook does nothing.
 */
using UnityEngine;

public class InGamePropMgr : MonoBehaviour {

    public void OnShow()
    {
    }
}
