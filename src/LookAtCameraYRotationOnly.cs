/*
 * Each frame sets the object's forward direction to negative world X.
 */
using UnityEngine;

public class LookAtCameraYRotationOnly : MonoBehaviour 
{
	Transform m_kCacheTran;
	
	void Awake ()
	{
		m_kCacheTran = transform;
	}
	
	void Update ()
	{
		m_kCacheTran.forward = -Vector3.right;
	}
	
}
