///恭喜您发现了这里有自刷新代码！！！不能再手动改此文件咯

using UnityEngine;

/// <summary>
/// Holds references to the sprites, label, tweens, panels and effect generators of a task progress
/// bar view, and resolves them when the view starts up. Init runs the base setup and then
/// FillUIData. FillUIData looks up each reference by a child name string and a component type, but
/// only while the field is still null. References already set in the Unity inspector, or by an
/// earlier call, are therefore kept, and calling it again does not replace them.
/// </summary>
public class TaskProgressBarDetail : BaseSubUI
{
    /// <summary>
    /// Found under the name "TaskProgressBar" with the class type it holds; every field below is
    /// resolved the same way, by a fixed name string plus the field's component type.
    /// </summary>
    public TaskProgressBar TaskProgressBar_TaskProgressBar;
    public UISprite UISprite_ConditionProgressFront;
    public UILabel UILabel_FinishTaskNum;
    /// <summary>
    /// The two effect generators are found under "BoxThreeEffect" and "BoxFiveEffect"; nothing here
    /// starts or stops them.
    /// </summary>
    public EffectGenerator EffecGenerator_BoxThreeEffect;
    public EffectGenerator EffecGenerator_BoxFiveEffect;
    public UIPanel UIPanel_ThreeBoxContainer;
    public UISprite UISprite_ThreeTask;
    /// <summary>
    /// Shares the lookup name "ThreeTask" with UISprite_ThreeTask, so one name yields both a
    /// UISprite and a TweenScale reference; the FiveTask pair below works the same way.
    /// </summary>
    public TweenScale TweenScale_ThreeTask;
    public UIPanel UIPanel_FiveBoxContainer;
    public UISprite UISprite_FiveTask;
    public TweenScale TweenScale_FiveTask;

    public override void Init()
    {
        // Base setup runs before the references are resolved, so the lookups happen only after it
        // returns.
        base.Init();
        FillUIData();
    }

    public override void FillUIData()
    {
        // The null check skips the search when a reference is already assigned, whether from the
        // inspector or from an earlier call.
        if(TaskProgressBar_TaskProgressBar == null)
        {
            TaskProgressBar_TaskProgressBar = NGUIUtils.FindUIObject<TaskProgressBar>(gameObject, "TaskProgressBar");
        }
        if(UISprite_ConditionProgressFront == null)
        {
            UISprite_ConditionProgressFront = NGUIUtils.FindUIObject<UISprite>(gameObject, "ConditionProgressFront");
        }
        if(UILabel_FinishTaskNum == null)
        {
            UILabel_FinishTaskNum = NGUIUtils.FindUIObject<UILabel>(gameObject, "FinishTaskNum");
        }
        if(EffecGenerator_BoxThreeEffect == null)
        {
            EffecGenerator_BoxThreeEffect = NGUIUtils.FindUIObject<EffectGenerator>(gameObject, "BoxThreeEffect");
        }
        if(EffecGenerator_BoxFiveEffect == null)
        {
            EffecGenerator_BoxFiveEffect = NGUIUtils.FindUIObject<EffectGenerator>(gameObject, "BoxFiveEffect");
        }
        if(UIPanel_ThreeBoxContainer == null)
        {
            UIPanel_ThreeBoxContainer = NGUIUtils.FindUIObject<UIPanel>(gameObject, "ThreeBoxContainer");
        }
        if(UISprite_ThreeTask == null)
        {
            UISprite_ThreeTask = NGUIUtils.FindUIObject<UISprite>(gameObject, "ThreeTask");
        }
        if(TweenScale_ThreeTask == null)
        {
            TweenScale_ThreeTask = NGUIUtils.FindUIObject<TweenScale>(gameObject, "ThreeTask");
        }
        if(UIPanel_FiveBoxContainer == null)
        {
            UIPanel_FiveBoxContainer = NGUIUtils.FindUIObject<UIPanel>(gameObject, "FiveBoxContainer");
        }
        if(UISprite_FiveTask == null)
        {
            UISprite_FiveTask = NGUIUtils.FindUIObject<UISprite>(gameObject, "FiveTask");
        }
        if(TweenScale_FiveTask == null)
        {
            TweenScale_FiveTask = NGUIUtils.FindUIObject<TweenScale>(gameObject, "FiveTask");
        }
    }

}
