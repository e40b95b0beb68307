/*
 * Value-type record of a model's start and end pose, position plus rotation, paired with the model
 * to move.
 */
using UnityEngine;

public struct CharacterModelControllerMovement
{
    public CharacterModelController     m_kTargetNewPetModel;
    public Vector3                      m_vctStartPos;
    public Quaternion                   m_qtnStartRotate;
    public Vector3                      m_vctEndPos;
    public Quaternion                   m_qtbEndRotate;
}
