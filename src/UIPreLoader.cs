/*
 * A MonoBehaviour whose constructor and Awake are both empty.
 */
using UnityEngine;


public class UIPreLoader:UnityEngine.MonoBehaviour
{
	public UIPreLoader()
	{
	}

	void Awake ()
	{

    }
}
