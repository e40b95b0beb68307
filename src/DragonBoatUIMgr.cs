/*
 * Both OnStartGame and UpdateScore route to showCurrentTask. OnStartGame also resets m_bShowed,
 * but does nothing during the new-player guide.
 */
using UnityEngine;

public class DragonBoatUIMgr : MonoBehaviour 
{
    [SerializeField] private UIGrid mGrid;
    [SerializeField] private RedPacketUIDialog mRedPacketUIDialog;

    private bool m_bShowed = false;

    public void OnStartGame()
    {
        if (NewGuideSaveData.IsNewGame)
        {
            return;
        }

        m_bShowed = false;
        showCurrentTask();
    }

    private void showCurrentTask()
    {

    }

    public void UpdateScore(int newScore)
    {
        showCurrentTask();
    }
}
