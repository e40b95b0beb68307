/*
 * Shows a collectible letter on a road prop and records it when picked. A static flag means a new
 * letter model is created only while no letter is marked as present, and despawning any instance
 * clears that flag. Picking recycles the model, plays an effect and sound, advances the word index
 * and stores the letter.
 */
using UnityEngine;

public class RoadLetterItem : RoadPropItem
{
	public static bool m_bExitingLetter;
	LetterModelController m_kLetterModel;

	private string m_strCurrentLetterCode;
	public RoadLetterItem()
	{

	}

	static RoadLetterItem()
	{
		m_bExitingLetter = false;
	}

	public override void OnSpawnRoadPoolItem (TrackPiece kBelongTrackPiece, RoadPoolItem kParent)
	{
		base.OnSpawnRoadPoolItem (kBelongTrackPiece, kParent);
		if (CollectLetterSaveData.ShouldGenerateLetter && !m_bExitingLetter)
		{
			if (CollectLetterSaveData.mLetterStrList == null)
			{
				CollectLetterSaveData.LoadData();
			}
			string sNextLetter = CollectLetterSaveData .CaculateNextLetter();
			if (!string.IsNullOrEmpty(sNextLetter))
			{
				// For example, next letter "a" gives code "LetterA"; OnPick recovers 'A' with
				// Substring(6, 1), skipping the six-character prefix.
				m_strCurrentLetterCode = "Letter" + sNextLetter.ToUpper();
				m_kLetterModel = SingletonOnAwake<LetterModelPool>.Instance.CreateLetter(m_strCurrentLetterCode, m_kRotateObject, new Vector3(0, 0.5f, 0));
				m_kLetterModel.SetMaterial(false);
				m_bExitingLetter = true;
			}
			else
			{
				// No next letter is available, so the flag for placing letters on the road is
				// cleared.
				CollectLetterSaveData.bGenerateNextLetterOnRoad = false;
			}
		}
	}

	public override void OnDespawnRoadPoolItem ()
	{
		base.OnDespawnRoadPoolItem ();
		if(m_kLetterModel != null)
		{
			SingletonOnAwake<LetterModelPool>.Instance.RecycleLetter(m_kLetterModel.transform, m_strCurrentLetterCode);
			m_kLetterModel = null;
		}
		m_bExitingLetter = false;
	}

	public override void OnPick ()
	{
		// Acts only once per spawn, since the model reference is cleared below.
		if(m_kLetterModel != null)
		{
			PlayerController.Instance.AddGameEffect(eEffectType.shiqudaoju_blue, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shiqudaoju_blue), EffectBindPoint.SpineTran);
			SingletonOnAwake<LetterModelPool>.Instance.RecycleLetter(m_kLetterModel.transform, m_strCurrentLetterCode);
			m_kLetterModel = null;
			OnPickPropItemSound (true);
			CollectLetterSaveData.mWordCharIndex++;
			CollectLetterSaveData.CollectLetter(m_strCurrentLetterCode.Substring(6, 1).ToCharArray()[0]);
			RoadPackage.DespawnRoadPoolItem(this);
		}
	}
}
