// Stand-in for the NGUI kit: RealTime, time that ignores Time.timeScale (the engine
// stand-in's unscaled clock).
using UnityEngine;

public class RealTime
{
	public static float time
	{
		get { return Time.realtimeSinceStartup; }
	}

	public static float deltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}
}
