using UnityEngine;

/// <summary>
/// Turns its object round its z axis at m_dDegreesPerSecond, as a loading image spins.
/// </summary>
public class rotate_object : MonoBehaviour
{
    [SerializeField]
    private float m_dDegreesPerSecond = 360f;

    void Update()
    {
        transform.localRotation *= Quaternion.Euler(0f, 0f, -m_dDegreesPerSecond * Time.deltaTime);
    }
}
