/*
 * Empty Unity component that declares no fields or behaviour.
 */
using UnityEngine;
using XmlData;

public class RoadGroup : MonoBehaviour 
{
	
}
