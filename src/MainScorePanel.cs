/*
 * Shows the player's highest saved score and a multiplier label built as "*" plus
 * SceneUnlockSaveData.SceneLevel, and opens the ranking popup when the rank button is clicked.
 * Awake fills both labels and registers handlers on EventDispatcher.GameWorld, so later events
 * keep the labels current. After a building upgrade, a coroutine plays a sound, an animation and
 * effects. It then ramps the global shader float _CustomLightValue up and back down, refreshing
 * the multiplier at the midpoint, and briefly sets _ShowFlash. onStartPlayBuildSuccessEffect flies
 * an effect from a world object to the multiplier label.
 */
using UnityEngine;
using System.Collections;


public class MainScorePanel : MainScorePanelDetail
{
    Animation anim;
    private void Awake()
    {
        Init();
        // StartChangeSceneLevelEffect plays this later, so the label must carry an Animation
        // component or that call fails on a null reference.
        anim = UILabel_ScoreMultiply.GetComponent<Animation>();
        NGUITools.SetActive(UILabel_UILabel_ScoreMultiplyTip.gameObject, false);
        UILabel_ScoreMultiply.text = "*" + (SceneUnlockSaveData.SceneLevel);
        UIEventListener.Get(UISprite_RankButton.gameObject).onClick = OnClickRank;

        // Called once directly so the label is right before any event fires.
        OnUpdateHighestScore();
        EventDispatcher.GameWorld.Regist("UPDATE_HIGHEST_SCROE", OnUpdateHighestScore);
        // Both events only rewrite the multiplier text and ignore their payload.
        EventDispatcher.GameWorld.Regist("UPDATE_MAIN_SCORE_MULTIPLYPOINT", OnUpdateMainScoreMultilyPoint);
        EventDispatcher.GameWorld.Regist("PET_UPDATE_SKILL_STATE", OnUpdateMainScoreMultilyPoint);
    }

    object OnUpdateMainScoreMultilyPoint(params object[] objs)
    {
        UILabel_ScoreMultiply.text = "*" + (SceneUnlockSaveData.SceneLevel);
        return null;
    }

    public void onStartPlayBuildSuccessEffect(Transform from)
    {
        // World position goes to screen space through the main camera, then back to world through
        // the UI camera, so the effect appears over the object on the UI layer.
        Vector3 to = Camera.main.WorldToScreenPoint(from.position);
        Vector3 worldPos = UIAnchor_MainScorePanel.uiCamera.ScreenToWorldPoint(to);
        // The target is relative to this panel, which is where the effect is parented.
        Vector3 toPos = NGUIUtils.GetPositionToParent(UILabel_ScoreMultiply.transform, transform);
        Transform trans = SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.shengjijingyanqiu_EF, transform, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shengjijingyanqiu_EF));
        trans.position = new Vector3(worldPos.x, worldPos.y, 0f);
        TweenPositionArc tweenPositionArc = trans.GetComponent<TweenPositionArc>();
        // The effect only flies if its prefab has TweenPositionArc, and otherwise it stays at the
        // start point.
        if (tweenPositionArc)
        {
            tweenPositionArc.startPlay(toPos, 0.8f);
        }
    }

    public void OnUpgradeBuildingSuccess()
    {
        // With a duration of 2, the light ramps up for 1 second and down for 1 second.
        StartCoroutine(StartChangeSceneLevelEffect(2f));
    }

    IEnumerator StartChangeSceneLevelEffect(float duration)
    {
        yield return new WaitForSeconds(5.7f);
        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_6_02, false, 1.5f);
        anim.Play("ScoreMultiply");
        yield return new WaitForSeconds(0.4f);
        SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.shengjitubiao_EF, UILabel_ScoreMultiply.transform, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shengjitubiao_EF));
        yield return new WaitForSeconds(0.2f);
        SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.shengjitubiao_EF, UILabel_UILabel_ScoreMultiplyTip.transform, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shengjitubiao_EF));
        float startTime = Time.time;
        float passTime = 0;
        NGUITools.SetActive(UILabel_UILabel_ScoreMultiplyTip.gameObject, true);
        // Example with duration 2: at passTime 0.5 the value is 0.5 / 1 = 0.5, and the loop exits
        // once passTime passes 1.
        while (passTime <= duration / 2)
        {
            passTime = Time.time - startTime;
            Shader.SetGlobalFloat("_CustomLightValue", passTime / (duration / 2));
            yield return null;
        }

        // This also triggers this panel's own handler, which sets the same text as the next line.
        EventDispatcher.GameWorld.DispatchEvent("UPDATE_MAIN_SCORE_MULTIPLYPOINT");
        UILabel_ScoreMultiply.text = "*" + SceneUnlockSaveData.SceneLevel;
        // Example: passTime 1.3 gives 1 - (0.3 / 1) = 0.7.
        while (passTime > duration / 2 && passTime <= duration)
        {
            passTime = Time.time - startTime;
            Shader.SetGlobalFloat("_CustomLightValue", 1 - ((passTime - duration / 2) / (duration / 2)));
            yield return null;
        }

        // The last frame of the fall can overshoot below 0, so the value is reset exactly.
        Shader.SetGlobalFloat("_CustomLightValue", 0);
        Shader.SetGlobalInt("_ShowFlash", 1);
        yield return new WaitForSeconds(1);
        Shader.SetGlobalInt("_ShowFlash", 0);
        NGUITools.SetActive(UILabel_UILabel_ScoreMultiplyTip.gameObject, false);
    }

    object OnUpdateHighestScore(params object[] objs)
    {
        UILabel_MaxScore.text = GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore.ToString();
        return null;
    }

    private void OnClickRank(GameObject go)
    {
        // Clicks are dropped without a parent UI, when it disallows clicks, or when CheckPlayId
        // fails, and neither the popup nor tracking runs.
        if (ParentUI == null || !ParentUI.CanClick)
        {
            return;
        }
        if(!UnLockedMainPage.CheckPlayId())
        {
            return;
        }
        UIManager.Pop(UIPop.GradingRank);
        DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.RankUI);
    }

    public void InitCamera(Camera _Camera)
    {
        // onStartPlayBuildSuccessEffect uses this camera for its screen-to-world step.
        UIAnchor_MainScorePanel.uiCamera = _Camera;
    }
}
