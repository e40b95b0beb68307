/*
 * Eases a float toward a target with Mathf.SmoothDamp, one step per Update call. The current speed
 * is kept in valueSpeed between calls.
 */
using UnityEngine;

public class SmoothDampFloat
	{
		private float smoothTime;
		private float value;
		public float valueSpeed;
		private float target;

		public SmoothDampFloat(float value,float smoothTime)
		{
			this.smoothTime=smoothTime;
			this.value=value;
			this.target=value;
		}
		
		public float Target
		{
			set{target=value;}
			get{return target;}
		}		
		
		public float Value
		{
			set{this.value=value;}
			get{return this.value;}
		}
		
		public float SmoothTime
		{
			set{smoothTime=value;}
			get{return smoothTime;}
		}
		
		public void Update()
		{
			float temp = Mathf.SmoothDamp(value,target,ref valueSpeed,smoothTime);
			// A NaN result is thrown away, so value keeps its last good reading. valueSpeed has
			// still been written by SmoothDamp.
			if(float.IsNaN(temp)==false)
			{
				value=temp;
			}
		}
	}
