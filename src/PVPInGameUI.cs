/*
 * Shows the matched opponent's name, score, remaining match time and a live 3D model in the PVP
 * in-game panel. Init points the panel camera at the icon's render texture, and OnDestroy releases
 * that texture. Open builds the model and fills the labels, and Close recycles the model. While
 * the panel is enabled, score and time changes arrive through OnChange events, and a repeating
 * timer varies the model's animation.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// pvp模式下的ingameui
/// </summary>
public class PVPInGameUI : PVPInGameUIDetail
{
    /// <summary>
    /// 人物控制器
    /// </summary>
    private CharacterModelController m_characterCtrl;

    //宠物控制器
    private NewPetModelController m_petCtrl;

    //GameMgr
    public InGameUIMgr m_uiGameMgr;

    public override void Init()
    {
        base.Init();
        // A texture already assigned is kept; otherwise a temporary render texture the size of the
        // icon widget, with a 24-bit depth buffer, is created.
        if (m_ui_podbot_icon.mainTexture == null)
        {
            m_ui_podbot_icon.mainTexture = RenderTexture.GetTemporary(m_ui_podbot_icon.width, m_ui_podbot_icon.height, 24);
            
        }
        // The camera renders into the icon texture, so the model appears inside the icon; the cast
        // requires that texture to be a RenderTexture.
        mCamera.targetTexture = (RenderTexture)m_ui_podbot_icon.mainTexture;
    }

    /// <summary>
    /// 开启pvp界面
    /// </summary>
    public void Open()
    {
        NGUITools.SetActive(gameObject, true);
        SetupPodbotInfo();
        if (PVPManager.MatchInfo != null)
            m_ui_podbot_name.text = PVPManager.MatchInfo.nick;
        m_ui_podbot_Num.text = string.Empty + ISingleton<PVPManager>.Instance.HisScore.Value;

        if (m_uiGameMgr == null)
            m_uiGameMgr = GetComponentInParent<InGameUIMgr>();
        m_uiGameMgr.mCommonStuffUI.UISprite_PauseBtn.gameObject.SetActive(false);
    }

    /// <summary>
    ///  关闭自身
    /// </summary>
    public void Close()
    {
        NGUITools.SetActive(gameObject, false);
        if (m_characterCtrl != null)
        {
            CharacterPreLoader.Instance.RecycleElfModel(m_characterCtrl);
            m_characterCtrl.m_actAnimationCallBack -= CharacterAnimationCallBack;
            m_characterCtrl = null;
        }
    }

    public void OnDestroy()
    {
        // Releases the temporary texture from Init, then clears the icon and camera references to
        // it.
        RenderTexture.ReleaseTemporary((RenderTexture)m_ui_podbot_icon.mainTexture);
        m_ui_podbot_icon.mainTexture = null;
        mCamera.targetTexture = null;
    }

    protected void OnEnable()
    {
        // ModelRandomAnim runs immediately and then every 6 seconds while enabled; OnDisable
        // cancels it by the same name.
        InvokeRepeating("ModelRandomAnim", 0f, 6f);//人物种族头像动态多样化
        
        ISingleton<PVPManager>.Instance.HisScore.OnChange += OnHisScoreChange;
        ISingleton<PVPManager>.Instance.PlayRemainTime.OnChange += OnPlayRemainTimeChange;
    }

    protected void OnDisable()
    {
        CancelInvoke("ModelRandomAnim");
        ISingleton<PVPManager>.Instance.HisScore.OnChange -= OnHisScoreChange;
        ISingleton<PVPManager>.Instance.PlayRemainTime.OnChange -= OnPlayRemainTimeChange;
    }

    /// <summary>
    /// 对局剩余时间数值修改
    /// </summary>
    /// <param name="dValue"></param>
    public void OnPlayRemainTimeChange(int dValue)
    {
        if (PVPManager.IsPvpMode == false)
            return;
        // The argument is ignored and the current value is read. For example, 125 seconds gives 2
        // minutes and 5 seconds, shown as "02:05", while 45 seconds takes the else branch and
        // shows "00:45". Minutes are not capped, so 3600 shows "60:00".
        int leftTime = ISingleton<PVPManager>.Instance.PlayRemainTime.Value;
        if (leftTime >= 60)
        {
            int secondsOffMinuts = leftTime % 60;
            int minuts = leftTime / 60;
            string showTimeStr = minuts.ToString().PadLeft(2, '0') + ":" + secondsOffMinuts.ToString().PadLeft(2, '0');
            m_ui_timer.text = showTimeStr;
        }
        else
        {
            string showTimeStr = "00:" + leftTime.ToString().PadLeft(2, '0');
            m_ui_timer.text = showTimeStr;
        }
    }

    /// <summary>
    /// 对手的分数修改
    /// </summary>
    /// <param name="dValue"></param>
    void OnHisScoreChange(int dValue)
    {
        if (PVPManager.IsPvpMode == false)
            return;
        m_ui_podbot_Num.text = ISingleton<PVPManager>.Instance.HisScore.Value.ToString();
    }

    /// <summary>
    /// 随机播放动作
    /// </summary>
    void ModelRandomAnim()
    {
        if (m_characterCtrl != null)
        {
            // Sets UIPVP to 5 unless it currently reads 1; then, after a random wait of 0 to 5
            // seconds, the coroutine sets it to 2.
            int a = m_characterCtrl.GetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP);
            if (a !=1)
                m_characterCtrl.SetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP, 5);
            float rand = UnityEngine.Random.Range(0f, 5f);
            StartCoroutine(PlayCharacterRandom(rand));
        }
    }

    IEnumerator PlayCharacterRandom(float waitT)
    {
        // Close deactivates the object before clearing m_characterCtrl, and deactivation stops
        // coroutines running on it.
        yield return new WaitForSeconds(waitT);
        m_characterCtrl.SetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP, 2);//播放呼吸动作
    }

    /// <summary>
    /// 设置podbot信息
    /// </summary>
    protected void SetupPodbotInfo()
    {
        // Default character and pet ids are used when there is no match info; otherwise the ids
        // come from int.Parse, which throws on text that is not a whole number.
        int roleId = 60001;
        int petId = 70001;
        if (PVPManager.MatchInfo != null)
        {
            roleId = int.Parse(PVPManager.MatchInfo.character);
            petId = int.Parse(PVPManager.MatchInfo.pet);
        }
        m_characterCtrl = SetupCharacterModel(roleId, m_ui_podbot_roleBone);
        m_characterCtrl.m_actAnimationCallBack += CharacterAnimationCallBack;

        //角色模型X设置为0
        Vector3 m_ui_podbot_roleBoneTemp = m_ui_podbot_roleBone.transform.localPosition;
        m_ui_podbot_roleBoneTemp.x = 0;
        m_ui_podbot_roleBone.transform.localPosition = m_ui_podbot_roleBoneTemp;
    }

    private CharacterModelController SetupCharacterModel(int iCharId, Transform tf)
    {
        CharacterModelController model = CharacterPreLoader.Instance.CreatElfModel(iCharId, false, false, tf, Vector3.zero, Quaternion.identity, Vector3.one);
        NGUITools.SetLayer(model.gameObject, 5);
        return model;
    }

    /// <summary>
    /// 设置宠物信息，播放动画
    /// </summary>
    public NewPetModelController SetPetModel(int PetID, Transform tf)
    {
        if (ConfigData.Instance.PetConfigDic.ContainsKey(PetID) == false)
        {
            return null;
        }
        NewPetModelController petModel = NewPetPreLoader.Instance.CreatPetModel(PetID, true, false, tf, Vector3.zero, Quaternion.identity, Vector3.one);
        NGUITools.SetLayer(petModel.gameObject, 5);
        petModel.SetIdleState(true, false);
        return petModel;
    }

    private void CharacterAnimationCallBack(CharacterModelController ctrl, string animName)
    {
        // Run animations are ignored; after any other animation UIPVP becomes 6 once the
        // opponent's game is over, or 5 otherwise.
        if (animName == "Run")
        {
            return;
        }
        

        //对手结束游戏则播放开心动作
        if (ISingleton<PVPManager>.Instance.HisGameOver)
        {
            ctrl.SetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP, 6);
        }
        else
        {
            //播放完所有动作回到UIidle的状态
            ctrl.SetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP, 5);
        }
    }
}
