/*
 * Every frame, resets this object's rotation to identity. When _speedMultiplier is positive, it
 * also sets the particle start speed to the player's move speed times that multiplier.
 */
using UnityEngine;

public class SetParticleZVelo : MonoBehaviour {

	[SerializeField]
	private float _speedMultiplier;

	private ParticleSystem _particleSystem;
	
	void Awake () 
	{
		_particleSystem = gameObject.GetComponent<ParticleSystem>();
	}
	
	void Update () 
	{
		transform.rotation = Quaternion.identity;
		if(_speedMultiplier>0)
			_particleSystem.startSpeed = PlayerProperty.mMoveSpeed.Value * _speedMultiplier;
	}

}
