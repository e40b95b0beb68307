/*
 * Plays the box-pickup animation in the in-game UI when a "GET_BOX" event arrives while the panel
 * is enabled. It shows the slots for boxes already owned and slides the four slot backgrounds in.
 * If a sprite is found for the next free slot, a new box flies from startPos into it; if not, a
 * warning scale and colour pulse plays instead. In both cases the backgrounds then slide back and
 * the grid is hidden. OnInit must run first to fill the tween array, and curBoxSprite is shared by
 * the event handler, StartAnimator and lerpToMove.
 */
using UnityEngine;
using System.Collections;

public class CatchBoxPanel : CatchBoxPanelDetail
{
    UISprite curBoxSprite;
    UITweener[] CatchBoxTweens;
    public Transform startPos;

    public void OnInit()
    {
        // StartAnimator and OnClose both iterate this array, so calling either before OnInit would
        // hit a null array.
        CatchBoxTweens = new UITweener[] { TweenPosition_BoxBg0, TweenPosition_BoxBg1, TweenPosition_BoxBg2, TweenPosition_BoxBg3 };
        UIGrid_BoxBgGrid.gameObject.SetActive(false);
    }

    public void OnOpen()
    {
        UIGrid_BoxBgGrid.gameObject.SetActive(false);
    }

    public void OnEnable()
    {
        EventDispatcher.GameWorld.Regist("GET_BOX", StartCatchBox);
    }

    public void OnDisable()
    {
        EventDispatcher.GameWorld.UnRegist("GET_BOX", StartCatchBox);
    }

    object StartCatchBox(params object[] objs)
    {
        // An empty payload is ignored; otherwise objs[0] must be a Cfg_ItemConfig or the cast
        // throws.
        if (objs.Length == 0)
        {
            return null;
        }
        UIGrid_BoxBgGrid.gameObject.SetActive(true);
        Cfg_ItemConfig itemCfg = (Cfg_ItemConfig)objs[0];
        if (itemCfg.ItemType == PLAYER_ITEM_TYPE.Box)
        {
            // All four slot sprites are hidden first, and the loop then re-shows those below
            // OwnBoxNum. For example, OwnBoxNum 2 re-shows BoxSprite0 and BoxSprite1.
            UISprite_BoxSprite0.gameObject.SetActive(false);
            UISprite_BoxSprite1.gameObject.SetActive(false);
            UISprite_BoxSprite2.gameObject.SetActive(false);
            UISprite_BoxSprite3.gameObject.SetActive(false);

          for (int i = 0; i < GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum; i++)
            {
                UISprite boxSprite = NGUIUtils.FindUIObject<UISprite>(UIGrid_BoxBgGrid.gameObject, "BoxSprite" + i);               
                boxSprite.gameObject.SetActive(true);
            }          

            // Index OwnBoxNum names the next empty slot (OwnBoxNum 2 gives BoxSprite2). If the
            // lookup returns null, curBoxSprite stays null and StartAnimator plays the warning
            // pulse instead of the fly-in.
            curBoxSprite = NGUIUtils.FindUIObject<UISprite>(UIGrid_BoxBgGrid.gameObject, "BoxSprite"+ GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum);  
            
            if (curBoxSprite != null)
            {
                // Only when a box will fly in are the grid scale, warning colours and warning
                // tweens put back to a transparent, stopped state.
                TweenScale_BoxBgGrid.transform.localScale = Vector3.one;
                UISprite_WarningTexture0.color = new Color(0, 0, 0, 0);
                UISprite_WarningTexture1.color = new Color(0, 0, 0, 0);
                UISprite_WarningTexture2.color = new Color(0, 0, 0, 0);
                UISprite_WarningTexture3.color = new Color(0, 0, 0, 0);

                TweenScale_BoxBgGrid.enabled = false;
                TweenColor_WarningTexture0.enabled = false;
                TweenColor_WarningTexture1.enabled = false;
                TweenColor_WarningTexture2.enabled = false;
                TweenColor_WarningTexture3.enabled = false;
            }
            
            StartCoroutine(StartAnimator());            
        }
        return null;
    }
    IEnumerator StartAnimator()
    {
        // The 0.2s delay comes before the slide-in, and the 0.8s wait lets the backgrounds arrive
        // before the box or warning starts.
        yield return new WaitForSeconds(0.2f);
        UIGrid_BoxBgGrid.gameObject.SetActive(true);
        for (int i = 0; i < CatchBoxTweens.Length; i++)
        {
            CatchBoxTweens[i].PlayForward();
        }
        yield return new WaitForSeconds(0.8f);
        if(curBoxSprite != null)
        {
            curBoxSprite.gameObject.SetActive(true);
            // The sprite is placed at startPos's world position, and lerpToMove then pulls its
            // localPosition toward zero, the centre of its parent slot.
            curBoxSprite.transform.position = startPos.position;

            SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_3_03, false, 1.5f, 1f, false, null, AudioRolloffMode.Linear);
            yield return lerpToMove(Vector3.zero, 1f);           
        }
        else
        {
            TweenScale_BoxBgGrid.enabled = true;
            TweenColor_WarningTexture0.enabled = true;
            TweenColor_WarningTexture1.enabled = true;
            TweenColor_WarningTexture2.enabled = true;
            TweenColor_WarningTexture3.enabled = true;
            TweenScale_BoxBgGrid.PlayForward();
            TweenColor_WarningTexture0.PlayForward();
            TweenColor_WarningTexture1.PlayForward();
            TweenColor_WarningTexture2.PlayForward();
            TweenColor_WarningTexture3.PlayForward();
            // This waits 1.4s for the warning scale and colour tweens before the backgrounds slide
            // out.
            yield return new WaitForSeconds(1f+ 0.4f);
        }
        UIGrid_BoxBgGrid.gameObject.SetActive(true);
        for (int i = 0; i < CatchBoxTweens.Length; i++)
        {
            // Playing with false as the first argument runs the slide-in tweens backward; the grid
            // is hidden 1s later.
            CatchBoxTweens[i].Play(false, true);
        }
        yield return new WaitForSeconds(1f);
        UIGrid_BoxBgGrid.gameObject.SetActive(false);
    }
    /// <summary>
    /// Each frame moves the sprite a fraction of 5 × deltaTime of the remaining way, so it eases
    /// toward the target rather than landing exactly. At 60 fps each step covers about 8% of the
    /// gap, leaving roughly 0.7% after the 1s duration. The loop uses game time, so it stretches
    /// when the time scale is low.
    /// </summary>
    public IEnumerator lerpToMove(Vector3 ToPos, float duration)
    {
        float startTime = Time.time;
        float passTime = 0f;
        while (passTime <= duration)
        {
            passTime = Time.time - startTime;
            curBoxSprite.transform.localPosition = Vector3.Slerp(curBoxSprite.transform.localPosition, ToPos, Time.deltaTime * 5f);
            yield return null;
        }

    }
    public void OnClose()
    {
        // Rewinding the tweens makes the next StartAnimator slide in from the start position.
        for (int i = 0; i < CatchBoxTweens.Length; i++)
        {
            CatchBoxTweens[i].ResetToBeginning();
        }

        UIGrid_BoxBgGrid.gameObject.SetActive(false);
    }
}
