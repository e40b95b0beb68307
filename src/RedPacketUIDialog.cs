/*
 * Panel that shows the collected red-packet count. show parks it at the out anchor, sets the icon
 * when the item id is nonzero, and slides in only for a nonzero count. hide slides it out and
 * deactivates it. m_bShowed turns true only once the slide-in has finished.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 收集红包面板
/// </summary>
public class RedPacketUIDialog : MonoBehaviour
{
	private const float MOVE_IN_TIME = 0.3f;
	private const float MOVE_OUT_TIME = 0.2f;

	//当前收集红包数量
	[SerializeField]
	UILabel m_RedPacketCountLabel;

	//收集的图标
	[SerializeField]
	UISprite m_Icon;

	//出现和隐藏的位置
	[SerializeField]
	Transform mOutPosTran;

	[SerializeField]
	Transform mStayPosTran;

	bool m_bShowed = false;

	public void show(int itemId, int itemNum)
	{
		transform.localPosition = mOutPosTran.transform.localPosition;
		m_bShowed = false;

		// 图标
		if (itemId != 0)
		{
			Cfg_ItemConfig kItem = null;
			if (ConfigData.Instance.ItemConfigDic.TryGetValue(itemId, out kItem))
			{
				m_Icon.spriteName = kItem.ItemIcon;
			}
		}

		if (itemNum != 0)
		{
			StopAllCoroutines();
			// On an inactive object no slide starts and the panel stays at the out anchor.
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine("StartMoveIn");
			}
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
		m_bShowed = true;
	}

	public void UpdateScore(int newScore)
	{
		// The count is written as plain digits, for example 7 becomes "7".
		m_RedPacketCountLabel.text = string.Empty + newScore;
	}

	IEnumerator StartMoveOut()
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
	}

	public void hide()
	{
		StopAllCoroutines();
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(StartMoveOut());
		}
	}
}
