/*
 * Shows one in-game target task. show stores the reward and target, fills in either a friend's
 * nickname or the reward icon and count, then slides the panel in from the out anchor. UpdateScore
 * shows the points still needed, and hide slides the panel out, deactivates it and then runs the
 * given callback.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 一个目标任务界面
/// </summary>
public class NewGamingTaskUIDialog : MonoBehaviour
{
	private const float MOVE_IN_TIME = 0.3f;
	private const float MOVE_OUT_TIME = 0.2f;

	[SerializeField]
	UILabel m_kRestDistance;

	[SerializeField]
	UISprite mPrizeIcon;

	[SerializeField]
	UILabel m_kPrizeLabel;

	[SerializeField]
	Transform mOutPosTran;

	[SerializeField]
	Transform mStayPosTran;

	int m_dPrizeId;
	int m_dPrizeNum;
	int m_dConditionVal;
	int m_dLastConditionVal;

	public void show(ConfigGamingTask kGamingTaskItem)
	{
		m_dPrizeId = kGamingTaskItem.m_kConfigTask.TaskRewardId;
		m_dPrizeNum = kGamingTaskItem.m_kConfigTask.TaskRewardNum;
		m_dConditionVal = kGamingTaskItem.ConditionValue;

		NGUITools.SetActive(gameObject, true);

		if (kGamingTaskItem.m_bFriendTask)
		{
			// Friend tasks show the nickname instead of a reward count; the icon is left
			// unchanged.
			m_kPrizeLabel.text = kGamingTaskItem.m_kFriendData.nick;
		}
		else
		{
			Cfg_ItemConfig kItem = null;

			// An unknown reward id keeps whatever icon was shown before.
			if (ConfigData.Instance.ItemConfigDic.TryGetValue(m_dPrizeId, out kItem))
			{
				mPrizeIcon.spriteName = kItem.ItemIcon;
			}

			m_kPrizeLabel.text = "x" + m_dPrizeNum;
		}

		transform.localPosition = mOutPosTran.transform.localPosition;

		StopAllCoroutines();
		// SetActive above turns the object on, but with an inactive parent the slide cannot start
		// and the panel stays at the out anchor.
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine("StartMoveIn");
		}
	}

	IEnumerator StartMoveIn()
	{
		Vector3 startPos = mOutPosTran.transform.localPosition;
		Vector3 endPos = mStayPosTran.transform.localPosition;
		var startTime = Time.time;
		while (Time.time - startTime <= MOVE_IN_TIME)
		{
			var dRatio = (Time.time - startTime) / MOVE_IN_TIME;
			transform.localPosition = Vector3.Lerp(startPos, endPos, dRatio);
			yield return null;
		}

		transform.localPosition = endPos;
	}


	public void UpdateScore(int dScore)
	{
		// For a target of 3000 and a score of 2200 this shows "800".
		m_kRestDistance.text = string.Empty + (m_dConditionVal - dScore);
	}

	public void hide(System.Action onHideFinish = null)
	{
		StopAllCoroutines();
		// On an inactive panel nothing happens and the callback is never called, so callers that
		// need it must check activeInHierarchy themselves.
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(StartMoveOut(onHideFinish));
		}
	}

	IEnumerator StartMoveOut(System.Action onHideFinish)
	{
		Vector3 startPos = mStayPosTran.transform.localPosition;
		Vector3 endPos = mOutPosTran.transform.localPosition;
		var startTime = Time.time;
		while (Time.time - startTime <= MOVE_OUT_TIME)
		{
			var dRatio = (Time.time - startTime) / MOVE_OUT_TIME;
			transform.localPosition = Vector3.Lerp(startPos, endPos, dRatio);
			yield return null;
		}

		transform.localPosition = endPos;

		NGUITools.SetActive(gameObject, false);

		if (onHideFinish != null)
		{
			onHideFinish();
		}
	}

}
