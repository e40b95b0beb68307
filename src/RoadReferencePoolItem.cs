using UnityEngine;

/// <summary>
/// 这个类专门用于构建引用（保存当前对象的引用状态）
/// 因为有些道具的状态对于上层只起到标记作用，不需要暴露真正的对象引用、无法将对应的道具直接保存为 RoadPoolItem
/// 因此需要构建一个专门保存引用状态的对象
/// </summary>
public class RoadReferencePoolItem : RoadPoolItem 
{
	// 所关联的对象pfb
	[SerializeField]
	private string m_StrReferencePath;

	/// <summary>
	/// Path of the referenced prefab, as set in the inspector.
	/// </summary>
	public string ReferencePath
	{
		get {
			return m_StrReferencePath;
		}
	}
}
