/*
 * Component storing an object reference, lightmap index and scale-offset lists, and two hide
 * flags.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RoadInfo : MonoBehaviour
{
	public UnityEngine.Object module;
	public List<int> mRenderLightmapIndex;
	public List<Vector4> mRenderLightmapScaleOffset;
    public bool m_bHideRoad = false;
    public bool m_bHideSkin = false;
}
