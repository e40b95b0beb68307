/*
 * Puts its own GameObject on layer 5 during Awake and exposes an assignable ActiveModel Transform.
 */
using UnityEngine;
public class ModelPosition : MonoBehaviour
{
    public Transform ActiveModel;
    
    protected void Awake()
    {
        Vector3 v = transform.localPosition;
        transform.localPosition = v;
        gameObject.layer = 5;
    }
}
