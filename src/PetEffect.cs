/*
 * Empty component; its Start and Update do nothing.
 */
using UnityEngine;

public class PetEffect : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
