/*
 * Sets a per-layer culling distance on the attached camera: layer 1 stops drawing beyond 40 units,
 * and the other entries stay 0, which Unity treats as the far clip plane.
 */
using UnityEngine;

public class CameraCulling : MonoBehaviour
{
    private float[] distances = new float[32];

    void Awake()
    {
        TransparentFXCullingDistance = 40f;
    }

    public float TransparentFXCullingDistance
    {
        set
        {
            distances[1] = value;
            GetComponent<Camera>().layerCullDistances = distances;
        }
    }
}
