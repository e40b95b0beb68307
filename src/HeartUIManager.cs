/*
 * Manages two stumble hearts. The first stumble removes heart 2 and empties its bar; the bar
 * refills over time outside Death mode and brings heart 2 back when full. A stumble while heart 2
 * is gone hides heart 1 and kills the player. A revive, or opening the panel, restores both
 * hearts, and the event subscriptions follow the component's enabled state.
 */
using UnityEngine;

public class HeartUIManager : HeartUIMgrDetail {

    void OnEnable()
    {
        ReviveMode kReviveMode = (ReviveMode)ISingleton<GameController>.Instance.GetGameModeByModeType(GAME_MODE_TYPE.Revive);
        // Removing before adding keeps a single subscription when the component is re-enabled.
        kReviveMode.mOnReviveAction -= OnRevive;
        kReviveMode.mOnReviveAction += OnRevive;

        PlayerController.Instance.OnStumble -= OnStumble;
        PlayerController.Instance.OnStumble += OnStumble;
    }

    void OnDisable()
    {
        PlayerController.Instance.OnStumble -= OnStumble;
        ReviveMode kReviveMode = (ReviveMode)ISingleton<GameController>.Instance.GetGameModeByModeType(GAME_MODE_TYPE.Revive);
        if( kReviveMode != null )
        {
            kReviveMode.mOnReviveAction -= OnRevive;
        }
    }

    public void OnOpen()
    {
        OnRevive();
    }

    public void OnStumble()
    {

        if (UISprite_Heart2.gameObject.activeSelf)
        {
            UISprite_Heart2.gameObject.SetActive(false);
            UISprite_Heart2BG.fillAmount = 0;
        }
        else
        {
            // This is the second stumble before the refill, which triggers death and logs the
            // stumble with the current road's name.
            UISprite_Heart1.gameObject.SetActive(false);
                PlayerController.Instance.Death(DEATH_TYPE.DeathStumble);
                DsTrack.MyCustomEventFlow(DlogSceneName.death.ToString(), RoadController.Instance.CurrentPlayerStayTrack.mBelongRoadData.name, "Stumble");
        }
    }
    void    Update()
    {
        if( ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.Death) == false )
        {
            if (UISprite_Heart2BG.fillAmount < 1 )
            {
                // A rate of 0.1 per second of game time refills an empty bar in 10s; a reduced
                // time scale slows it.
                UISprite_Heart2BG.fillAmount += Time.deltaTime * 0.1f;

                if (UISprite_Heart2BG.fillAmount >= 1)
                {
                    UISprite_Heart2.gameObject.SetActive(true);
                }
            }
        }
    }

    void OnRevive()
    {
        UISprite_Heart1.gameObject.SetActive(true);
        UISprite_Heart2.gameObject.SetActive(true);
        UISprite_Heart2BG.fillAmount = 1;
    }
}
