/*
 * Keeps the red-packet panel in step with the round's red-packet count. The manager is active only
 * while the count is above 0, the dialog slides in once per run on the first positive count, and
 * every update refreshes the label and repositions the grid. New-guide games skip it.
 */
using UnityEngine;

/// <summary>
/// 收集红包面板管理
/// </summary>
public class RedPacketUIMgr : MonoBehaviour
{
	[SerializeField]
	UIGrid mGrid;

	[SerializeField]
	RedPacketUIDialog mRedPacketUIDialog;

	bool m_bShowed = false;

	public void OnStartGame()
	{
		if (NewGuideSaveData.IsNewGame)
		{
			return;
		}

		m_bShowed = false;
		showCurrentTask();
	}



	void showCurrentTask()
	{
		int restCount = GameRoundInfo.RedPocketItemCount.Value;
		NGUITools.SetActive(gameObject, restCount > 0);

		if (restCount > 0 && !m_bShowed)
		{
			m_bShowed = true;
			// 展示红包背景
			mRedPacketUIDialog.show((int)ChampionshipMgr.m_collectItemId, restCount);
		}

		// 更新红包数量
		mRedPacketUIDialog.UpdateScore(restCount);
		mGrid.Reposition();
	}

	public void UpdateScore(int newScore)
	{
		// newScore is ignored; the count is read from the round info again.
		showCurrentTask();
	}
}
