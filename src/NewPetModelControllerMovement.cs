/*
 * Same start and end pose record as CharacterModelControllerMovement, but it targets a
 * NewPetModelController.
 */
using UnityEngine;

public struct NewPetModelControllerMovement
{
    public NewPetModelController    m_kTargetNewPetModel;
    public Vector3                  m_vctStartPos;
    public Quaternion               m_qtnStartRotate;

    public Vector3           m_vctEndPos;
    public Quaternion        m_qtbEndRotate;
}
