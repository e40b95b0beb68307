/*
 * At Start, asks EffectControl for an effect of effectType under this transform and caches the
 * returned transform, so later ForceCreateEffect calls create nothing.
 */
using UnityEngine;

public class EffectGenerator : MonoBehaviour {

	[SerializeField]
	private eEffectType effectType;

	private Transform m_kEffectTran;

	public Transform EfectTran 
	{
		get{ return m_kEffectTran;}
	}


	void Start () 
	{
		ForceCreateEffect ();
	}


	public void ForceCreateEffect()
	{
		if(m_kEffectTran == null)
			m_kEffectTran = SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect (effectType,transform);
	
	}

	/// <summary>
	/// Only affects an effect that has not been created yet.
	/// </summary>
	public void SetEffectType(eEffectType kType)
	{
		effectType = kType;
	}




}
