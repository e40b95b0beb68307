/*
 * Plain save records holding each achievement's status, which defaults to NotDone, and its
 * counters.
 */
using UnityEngine;
using DataTable;

public class AchvItemSaveData
{
	public int achvId;
	public int achvType;
	/// <summary>
	/// The row writes this to its GameObject name, and the grid sorts by that name.
	/// </summary>
	public float currentProgress;
	public int achvStatus = (int)AchvStatus.NotDone;
	public int currentValue = 0;
}
public class NewAchvItemSaveData
{
	public int achvId;
	public int currentValue;
	public int achvStatus = (int)AchvStatus.NotDone;
}
