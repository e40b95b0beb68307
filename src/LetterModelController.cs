/*
 * Component read from each spawned letter model; the panel passes it a gray flag.
 */
using UnityEngine;

public class LetterModelController : MonoBehaviour {

    public void SetMaterial(bool gray)
    {
    }

}
