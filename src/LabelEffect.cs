/*
 * Collects every UI tweener under this object once in Awake and restarts all of them from the
 * beginning each time the object is enabled.
 */
using UnityEngine;

public class LabelEffect : MonoBehaviour {

	private UITweener[] tweens;
	
	private void PlayAnim()
	{
	    foreach (UITweener tween in tweens)
	    {
	        tween.ResetToBeginning();
			tween.PlayForward();
	    } 
	}
	
	void OnEnable ()
	{
		PlayAnim();
	}
	
	void Awake () 
	{
		tweens = GetComponentsInChildren<UITweener>();
	}
	
	
	void Update () 
	{
		
	}
}
