/*
 * Spawns and tracks the attacking pets for boss mode. StartBossMode chains them so each follows
 * the previous one, and EndBossMode recycles them. GetHurt sends damage to the last pet in the
 * chain.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetManager : ISingleton<PetManager>
{
    public List<PetController> PetControllerList = new List<PetController>();
    /// <summary>
    /// Overwrites the saved attack pet list with two fixed ids on each call.
    /// </summary>
    public void Init()
    {
        GDM.getSaveAbleData<PetSaveData>().AttackPetIds.Clear();
        GDM.getSaveAbleData<PetSaveData>().AttackPetIds.Add(70001);
        GDM.getSaveAbleData<PetSaveData>().AttackPetIds.Add(70002);
    }

    /// <summary>
    /// Sums each pet's configured Life, not its current remaining Life.
    /// </summary>
    public int GetAllLife()
    {
        int life = 0;
        for (int i = 0; i < PetControllerList.Count; i++)
        {
            life += PetControllerList[i].m_kPetConfig.Life;
        }

        return life;
    }

    // 宠物受到伤害, 如果返回值==false，玩家受到伤害
    public bool GetHurt(int hurt)
    {
        // Only the last pet in the chain takes the hit, and Life is clamped at 0. With no pets, or
        // when that pet has no life left, false is returned.
        int index = PetControllerList.Count;
        int petIndex = index - 1;

        if (petIndex < 0)
        {
            return false;
        }

        PetController kPetCtrl = PetControllerList[petIndex];
        if (kPetCtrl.Life <= 0)
        {
            return false;
        }
        // Example: Life 5 and hurt 8 gives 0, not -3.
        kPetCtrl.Life = (kPetCtrl.Life - hurt) < 0 ? 0 : (kPetCtrl.Life - hurt);

        return true;
    }
    public void StartBossMode()
    {
        Init();
        PetControllerList.Clear();
        
        // The first pet follows the player and each later pet follows the one created before it,
        // so a pet's list index matches its place in the chain.
        Transform FollowTran = PlayerController.Instance.transform;
        for (int i = 0; i < GDM.getSaveAbleData<PetSaveData>().AttackPetIds.Count; i++)
        {
            PetController kPetCtrl = PetPreLoader.Instance.CreatPetModel(GDM.getSaveAbleData<PetSaveData>().AttackPetIds[i],
                ISingleton<PetManager>.Instance.transform, new Vector3(), new Quaternion(), new Vector3());
            kPetCtrl.transform.localEulerAngles = new Vector3(0, 180, 0);
            Cfg_PetConfig PetConfig = ConfigData.Instance.PetConfigDic[GDM.getSaveAbleData<PetSaveData>().AttackPetIds[i]];
            kPetCtrl.Init(PetConfig);
            kPetCtrl.CurState = PetStateType.Attack;
            kPetCtrl.FollowObj = FollowTran;
            FollowTran = kPetCtrl.transform;
            PetControllerList.Add(kPetCtrl);

        }
    }
    public void EndBossMode()
    {
        // PetControllerList keeps its entries after this; StartBossMode clears it on the next run.
        for (int i = 0; i < PetControllerList.Count; i++)
        {
	        PetController kPetCtrl = PetControllerList[i];
            PetPreLoader.Instance.RecycleElfModel(kPetCtrl);
        }
    }
}
