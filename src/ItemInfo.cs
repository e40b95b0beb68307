/*
 * Component storing an object reference, a position, a rotation and an index defaulting to -1.
 */
using UnityEngine;
using XmlData;
using System;

public class ItemInfo : MonoBehaviour
{
	public UnityEngine.Object module;
	public Vector3 position;
	public Quaternion rotation;
	public int mMirrorIndex = -1;
}
