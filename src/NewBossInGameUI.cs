/*
 * Boss-fight HUD: Init subscribes to the boss-hurt event, and each hit and each Open redraw the
 * player life slider as current over max life, so 30 of 120 gives 0.25. Open also hides both pet
 * life bars.
 */
using UnityEngine;
public class NewBossInGameUI : NewBossInGameUIDetail
{
    public override void Init()
    {
        base.Init();
		EventDispatcher.GameWorld.Regist("NEWBOSS_GET_HURT", OnNewBossGetHurt);
    }

	object OnNewBossGetHurt(params object[] objs)
    {
        UpdateLifeBar();
        return null;
    }

    void UpdateLifeBar()
    {
        UISlider_PlayerLifeBar.value = (float)PlayerController.Instance.CurLife / (float)PlayerController.Instance.MaxLife;
    }

    public void Open(params object[] objs)
    {
        gameObject.SetActive(true);
        UISlider_Pet1LifeBar.gameObject.SetActive(false);
        UISlider_Pet2LifeBar.gameObject.SetActive(false);
        UpdateLifeBar();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
