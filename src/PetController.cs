/*
 * Drives one attacking pet in the boss chain. In Attack state it fires a player skill effect every
 * CDTime seconds. It also eases toward its follow target along x while keeping a fixed depth
 * offset from the player. Init copies attack, life and cooldown from the pet config and places the
 * pet 20 units ahead of the player in z. Idle and Die do nothing.
 */
using UnityEngine;

public class PetController : MonoBehaviour
{
    const int FollowSpeed = 5;
    Cfg_PetConfig selfConfig;
    public int Life;
    public int Attack;
    float CurTimeLength = 0;
    public Transform FollowObj;
    public Cfg_PetConfig m_kPetConfig;
	/// <summary>
	/// True while the left mouse button is held; it picks which movement rule Update uses.
	/// </summary>
	bool isToush = false;
    // 默认技能CD
	private float CDTime = 1;

    PetStateType curState;
    public PetStateType CurState
    {
        get { return curState; }
        set { curState = value; }
    }

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Should run before the pet enters Attack, since CDTime otherwise keeps its default of 1
    /// second.
    /// </summary>
    public void Init(Cfg_PetConfig config)
    {
        transform.position = PlayerController.Instance.transform.position + new Vector3(0, 0, 20);
        Attack = config.Attack;
        Life = config.Life;
        CDTime = config.SkillCD;
        selfConfig = config;
    }
    // Update is called once per frame
    void Update()
    {
	    if (Input.GetKey(KeyCode.Mouse0))
	    {
		    isToush = true;
	    }
        else
        {
		    isToush = false;
        }

        switch (CurState)
        {
            case PetStateType.Attack:
                {
	                if (FollowObj != null)
	                {
	                    CurTimeLength += Time.deltaTime;
	                
	                    // The timer resets to 0 rather than subtracting CDTime, so any time beyond
	                    // the cooldown is dropped.
	                    if(CurTimeLength > CDTime)
	                    {
	                        CurTimeLength = 0;
	                        Cfg_PlayerSkillConfig PlayerSkillConfig = null;
	                        // Always uses player skill config 1. Damage comes from the selected
	                        // character's attack, not from this pet's Attack field.
	                        if (ConfigData.Instance.PlayerSkillConfigDic.TryGetValue(1, out PlayerSkillConfig))
	                        {
	                            Transform PlayerSkillPrefab = SkillControl.Instance.CreateEffect(PlayerSkillConfig.SkillPath, null,
	                                                               3f, transform.position + new Vector3(0, 0.5f, 0), new Quaternion());
	                            PlayerSkillCreater SkillCreate = PlayerSkillPrefab.GetComponent<PlayerSkillCreater>();
	                            SkillCreate.FollowObj = transform;
	                            SkillCreate.Demage = CharacterUtil.GetCurrentAttack(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, 
	                                                                                1);
	                            SkillCreate.PlayEffect(PlayerSkillConfig);
                            
	                        }
	                    }

						float linex;
						float preZ;
						float curZ;
						// 宠物跟玩家头的距离
						if (isToush)
						{
							// While the button is held, x eases toward the follow target at 5 ×
							// deltaTime and z snaps to 0.8 ahead of it. y is always 0.
							linex = Mathf.Lerp(transform.position.x, FollowObj.transform.position.x, FollowSpeed * Time.deltaTime);
							preZ = FollowObj.position.z + 0.8f;
							transform.position = new Vector3(linex, 0, preZ);
						}
						else
						{
							curZ = PlayerController.Instance.transform.position.z + 0.8f;
							// The pet directly behind the player aims 1 unit right of the player
							// and every other pet 1 unit left, easing at 1 × deltaTime. z eases
							// toward 0.8 ahead of the player at 10 × deltaTime.
							if (FollowObj == PlayerController.Instance.transform)
							{
								linex = Mathf.Lerp(transform.position.x, FollowObj.transform.position.x + 1, 1 * Time.deltaTime);
							}
							else
							{
								linex = Mathf.Lerp(transform.position.x, PlayerController.Instance.transform.position.x - 1, 1 * Time.deltaTime);
							}

							curZ = Mathf.Lerp(transform.position.z, PlayerController.Instance.transform.position.z + 0.8f, 10 * Time.deltaTime);
							transform.position = new Vector3(linex, 0, curZ);
						}
	                }
                    break;
                }
            case PetStateType.Idle:
                {
                    break;
                }
            case PetStateType.Die:
                {
                    break;
                }
        }        
    }
}
