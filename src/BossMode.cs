using UnityEngine;

/// <summary>
/// The boss part of a run, entered and left by BossRoadController as the boss road pieces come
/// and go. The boss of the monster config (its model from MonsterPreLoader, with its BossAI) keeps
/// BOSS_DISTANCE ahead of the player and fires at it, the attack pets (PetManager) fly beside the
/// player and shoot at the boss, and a tap attacks it for the character's attack; the beaten boss
/// ends its road. The character keeps running and changing lanes. The boss page of the in-game UI
/// shows while it lasts.
/// </summary>
public class BossMode : RunningMode
{
    /// <summary>
    /// How far ahead of the player the boss keeps.
    /// </summary>
    public const float BOSS_DISTANCE = 10f;

    /// <summary>
    /// Life of a boss whose config's LifeBaseRate is 1.
    /// </summary>
    public const int BOSS_BASE_LIFE = 10;

    private Transform m_kBossRoot;
    private MonsterModelController m_kBossModel;
    private bool m_bPetsOut;

    public BossMode() : base(GAME_MODE_TYPE.BossMode)
    {
    }

    /// <summary>
    /// The boss of the fight going on, or null.
    /// </summary>
    public BossAI Boss
    {
        get { return m_kBossModel == null ? null : m_kBossModel.GetComponent<BossAI>(); }
    }

    public override void OnEnter(GAME_MODE_TYPE kPreMode, object param)
    {
        base.OnEnter(kPreMode, param);
        // Coming back from a revive continues the same boss.
        if (kPreMode != GAME_MODE_TYPE.Revive)
        {
            BossRoadController.m_dCurrentBossNumOneRound++;
            CreateBoss();
            ISingleton<PetManager>.Instance.StartBossMode();
            m_bPetsOut = true;
        }
        SingleTon<BossManager>.Instance.bBossActive = true;
        PlayerController.Instance.mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BBossing, true);
        UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).Show(InGameUIState.BossGameUI);
    }

    public override void OnExit(GAME_MODE_TYPE kNextMode)
    {
        // Death keeps the boss for the revive; any other next mode ends it.
        if (kNextMode == GAME_MODE_TYPE.Death)
        {
            return;
        }
        EndBoss();
        SingleTon<BossManager>.Instance.bBossActive = false;
        PlayerController.Instance.mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BBossing, false);
        InGameUIMgr kUI = UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr);
        kUI.mNewBossInGameUI.Close();
        if (kNextMode == GAME_MODE_TYPE.Running)
        {
            // The boss road is behind: the boss is beaten, the run's bosses so far with it.
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Single_Kill_Boss, BossRoadController.m_dCurrentBossNumOneRound, false);
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Kill_Boss, 1, false);
            kUI.Show(InGameUIState.GamePlayPage);
        }
    }

    public override void Update()
    {
        base.Update();
        UpdateBossRoot();
    }

    public override void HandleSwipe(SwipeDir dir, Vector3 pos)
    {
        if (dir == SwipeDir.Click)
        {
            PlayerController.Instance.AttackBoss();
            BossAI kBoss = Boss;
            if (kBoss != null && kBoss.Life > 0)
            {
                kBoss.GetHurt(CharacterUtil.GetCurrentAttack(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, 1));
            }
            return;
        }
        base.HandleSwipe(dir, pos);
    }

    void CreateBoss()
    {
        Cfg_MonsterConfig kConfig = ConfigData.Instance.MonsterConfigList.Find(cfg => cfg.Type == MonsterType.Boss);
        if (m_kBossRoot == null)
        {
            m_kBossRoot = new GameObject("BossRoot").transform;
        }
        UpdateBossRoot();
        m_kBossModel = MonsterPreLoader.Instance.CreateMonsterModel(kConfig.Id, m_kBossRoot);
        BossAI kBoss = Boss;
        kBoss.Life = Mathf.RoundToInt(kConfig.LifeBaseRate * BOSS_BASE_LIFE);
        kBoss.Attack = Mathf.RoundToInt(kConfig.ATK);
    }

    /// <summary>
    /// Over the middle of the road, BOSS_DISTANCE ahead of the player.
    /// </summary>
    void UpdateBossRoot()
    {
        if (m_kBossRoot != null)
        {
            Transform kPlayer = PlayerController.Instance.mTranSelf;
            Vector3 vctPos = kPlayer.position + kPlayer.forward * BOSS_DISTANCE;
            m_kBossRoot.position = new Vector3(PlayerController.Instance.IdlePlayerPos.x, PlayerController.Instance.IdlePlayerPos.y, vctPos.z);
        }
    }

    /// <summary>
    /// The boss and the attack pets go back to their pools: when the mode is left, or the run ends
    /// in it.
    /// </summary>
    public void EndBoss()
    {
        if (m_kBossModel != null)
        {
            m_kBossModel.gameObject.SetActive(true);
            MonsterPreLoader.Instance.RecyleMonsterModel(m_kBossModel);
            m_kBossModel = null;
        }
        if (m_bPetsOut)
        {
            m_bPetsOut = false;
            ISingleton<PetManager>.Instance.EndBossMode();
        }
    }
}
