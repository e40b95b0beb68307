/*
 * Slides a panel between an off-screen and an on-screen anchor to show how many points are left to
 * the high score. ShowDialog and HideDialog ignore calls that would not change the shown state,
 * and each flips bShowDialog as its coroutine starts. CountGapNum writes the label only while the
 * panel is shown, and InitHighScoreGapPanel parks it off-screen.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 距离最高分距离
/// </summary>
public class HighScoreGapMgr : MonoBehaviour
{
	private const float MOVE_IN_TIME = 0.3f;
	private const float MOVE_OUT_TIME = 0.2f;

    #region Local Variables

	[SerializeField]
    Transform mOutPosTran;
    [SerializeField]
    Transform mStayPosTran;

	// 高出最高分数字
    [SerializeField]
    public UILabel UILabel_HighScoreGapNum;

    public bool bShowDialog;

    #endregion

    #region 面板移动相关

    public void ShowDialog(int highScore)
    {
		if (bShowDialog)
		{
			return;
		}

		NGUITools.SetActive(gameObject, true);
		// The label starts at 5000 until CountGapNum writes the real gap.
		UILabel_HighScoreGapNum.text = 5000.ToString();

        StopAllCoroutines();
        // Started by name, so StopAllCoroutines can stop it.
        StartCoroutine("StartMoveIn");
    }

    public void HideDialog(int highScore)
    {
        if (!bShowDialog)
		{
			return;
		}

        StopAllCoroutines();
        StartCoroutine("StartMoveOut");
    }

    IEnumerator StartMoveIn()
    {
        // StartCoroutine runs up to the first yield at once, so the flag is already true when
        // ShowDialog returns.
        bShowDialog = true;
        Vector3 startPos = mOutPosTran.transform.localPosition;
        Vector3 endPos = mStayPosTran.transform.localPosition;
        var startTime = Time.time;
        while (Time.time - startTime <= MOVE_IN_TIME)
        {
            // The ratio is elapsed time over 0.3 s; for example 0.15 s gives the halfway point.
            // The loop stops before the ratio reaches 1, so the end position is set afterwards.
            var dRatio = (Time.time - startTime) / MOVE_IN_TIME;
            transform.localPosition = Vector3.Lerp(startPos, endPos, dRatio);
            yield return null;
        }

        transform.localPosition = endPos;
    }

    IEnumerator StartMoveOut()
    {
        bShowDialog = false;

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

        // The panel is deactivated only after it has left the screen.
        NGUITools.SetActive(gameObject, false);
    }

    #endregion // 面板移动相关

    #region 更新高出最高分数量

    public void CountGapNum(int mHighScore)
    {
		// The score is floored before the gap is taken: a high score of 12000 and a score of
		// 9500.7 give 2500.
		int current = (int)Mathf.FloorToInt(GameRoundInfo.Score.Value);
        if (bShowDialog && mHighScore >= current)
        {
			UILabel_HighScoreGapNum.text = (mHighScore - current).ToString();
        }
    }

    #endregion

    #region 初始化距离最高分显示面板

    public void InitHighScoreGapPanel()
    {
		transform.localPosition = mOutPosTran.transform.localPosition;
		bShowDialog = false;
    }

    #endregion
}
