/*
 * Model anchor for the PVP page; Awake zeroes its local x and sets layer 5, Unity's built-in UI
 * layer.
 */
using UnityEngine;

// PVP页面模型加载锚点

public class PvpModelPos : MonoBehaviour
{
    public Transform ActiveModel;  // 当前装载的模型

    protected void Awake()
    {
        Vector3 localPosition = transform.localPosition;
        localPosition.x       = 0f;
        transform.localPosition = localPosition;
        gameObject.layer = 5;
    }
}
