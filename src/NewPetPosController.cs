/*
 * Keeps the pet page's models in a linked list that mirrors PetConfigList cyclically around a
 * centre node, and animates that list one step at a time. GenerateAllPets must run first: it
 * creates models for the other pets, alternating left and right, and sets the centre. Move tweens
 * the centre and its neighbours into new poses. In the tween's callback it then shifts the centre
 * and wraps end nodes until both sides balance. ClearAllPets recycles models and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewPetPosController : MonoBehaviour {

	const float GENERATE_LERP_TIME = 0.5f;
	const float CENTER_ON_DURATION = 0.4f;
    [SerializeField]
    Transform m_kLeftPos;

    [SerializeField]
    Transform m_kRightPos;

    [SerializeField]
    Transform m_kLeftGeneratePos;

    [SerializeField]
    Transform m_kRightGeneratePos;
	
    /// <summary>
    /// A node's Previous is the pet before it in PetConfigList, wrapping around.
    /// </summary>
    LinkedList<NewPetModelController> m_linkedListPets = new LinkedList<NewPetModelController>();
	/// <summary>
	/// Null until GenerateAllPets runs, so CenterPet and Move depend on that call.
	/// </summary>
	LinkedListNode<NewPetModelController> m_kCenterNode;

	public void GenerateAllPets(NewPetModelController kCurrentPetModel ,Transform kPetContainer, Action kOnGenerateFinish)
	{
		NewPetModelController kLeftPetModel = null;
		NewPetModelController kRightPetModel = null;
		int ConfigCount = ConfigData.Instance.PetConfigList.Count;
		int CurrentIndex = ConfigData.Instance.PetConfigList.IndexOf(kCurrentPetModel.Config);
		int LeftIndex = CurrentIndex;
		int RightIndex = CurrentIndex;


		m_kCenterNode = new LinkedListNode<NewPetModelController>(kCurrentPetModel);
		m_linkedListPets.AddFirst(m_kCenterNode);
		int LeftRightCount = 0;
		int RightCount = 0;
		// Places ConfigCount - 1 models, and the left side wins each tie. With 5 pets and the
		// current one at index 0, the order is left 4, right 1, left 3, right 2, giving the list
		// 3, 4, 0, 1, 2.
		for (int i = ConfigCount -1 ; i > 0; -- i)
		{
			if(LeftRightCount <= RightCount)
			{
				LeftIndex = (LeftIndex == 0 ? ConfigCount -1 : (LeftIndex -1 ) % ConfigCount);
				NewPetModelController kNewPetModel = NewPetPreLoader.Instance.CreatPetModel(ConfigData.Instance.PetConfigList[LeftIndex].ID,false,false,kPetContainer);
				// Every new model starts at a generate pose; only the nearest left and right ones
				// are tweened into their slots.
				var Pos = m_kLeftGeneratePos;
				kNewPetModel.transform.localPosition = Pos.localPosition;
				kNewPetModel.transform.localRotation = Pos.localRotation;
				if (LeftRightCount == 0)
				{
					kLeftPetModel = kNewPetModel;
				}
				++ LeftRightCount;
				m_linkedListPets.AddFirst(new LinkedListNode<NewPetModelController>(kNewPetModel));
			}
			else
			{
				RightIndex = (RightIndex + 1) % ConfigCount;
				NewPetModelController kNewPetModel = NewPetPreLoader.Instance.CreatPetModel(ConfigData.Instance.PetConfigList[RightIndex].ID,false,false,kPetContainer);
				var Pos = m_kRightGeneratePos;
				kNewPetModel.transform.localPosition = Pos.localPosition;
				kNewPetModel.transform.localRotation = Pos.localRotation;
				if (RightCount == 0)
				{
					kRightPetModel = kNewPetModel;
				}
				++ RightCount;
				m_linkedListPets.AddLast(new LinkedListNode<NewPetModelController>(kNewPetModel));
			}
		}

		// Slides the two direct neighbours into the left and right slots. With a single pet both
		// are null and only the finish callback runs.
		StartCoroutine(pTween.To(GENERATE_LERP_TIME, delegate(float obj)
		{
			if(kLeftPetModel != null)
			{
				kLeftPetModel.transform.localPosition = Vector3.Lerp(m_kLeftGeneratePos.localPosition, m_kLeftPos.localPosition, obj);
				kLeftPetModel.transform.localRotation = Quaternion.Lerp(m_kLeftGeneratePos.localRotation,m_kLeftPos.localRotation, obj);
			}

			if(kRightPetModel != null)
			{
				kRightPetModel.transform.localPosition = Vector3.Lerp(m_kRightGeneratePos.localPosition, m_kRightPos.localPosition, obj);
				kRightPetModel.transform.localRotation = Quaternion.Lerp(m_kRightGeneratePos.localRotation,m_kRightPos.localRotation, obj);
			}
		}
			,delegate
			{
				if (kOnGenerateFinish != null)
				{
					kOnGenerateFinish.Invoke();
				}
			}
		));
	}

	public NewPetModelController CenterPet
	{
		get
		{
			return m_kCenterNode.Value;
		}
	}
	/// <summary>
	/// A saved Next is kept because Remove detaches the current node. The model matching the saved
	/// selection is reset to the origin rather than recycled, but the final Clear drops it from the
	/// list too.
	/// </summary>
	public void ClearAllPets()
	{
		var node = m_linkedListPets.First;
		while (node != null)
		{
			var next = node.Next;
			if (node.Value.Config.ID != GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId)
			{
				NewPetPreLoader.Instance.RecycleElfModel(node.Value);
				m_linkedListPets.Remove(node);
			}
			else
			{
				node.Value.transform.localPosition = Vector3.zero;
				node.Value.transform.localRotation = Quaternion.identity;
			}
			node = next;
		}
		m_linkedListPets.Clear();
	}

	/// <summary>
	/// With bLeft false the left neighbour comes to the centre; with true the right neighbour does.
	/// </summary>
	public void Move(bool bLeft, Action kOnCenterOnFinish)
	{
		//先把对应的位置的NewPetModelController移动到准备Lerp的位置
		if(bLeft == false)
		{
			// A node two steps toward the incoming side must exist to slide into the freed slot,
			// so an end node is wrapped around when that side is short. The centre test keeps the
			// centre itself from moving. With 3 pets listed 2, 0, 1 and centre 0, a false move
			// wraps 1 to the front, giving 1, 2, 0.
			int count = GetLeftNodeCount();
			if(count < 2 && m_linkedListPets.Last != m_kCenterNode)
			{
				MoveLastNode2First();
			}
		}
		else
		{
			int count = GetRightNodeCount();
			if(count < 2 && m_linkedListPets.First != m_kCenterNode)
			{
				MoveFirstNode2Last();
			}
		}

		// Each entry pairs a model with the start and end poses the tween interpolates between.
		List<NewPetModelControllerMovement> listNeed2Move = new List<NewPetModelControllerMovement>();
		LinkedListNode<NewPetModelController> kTempCenterNode = null;

		// The centre leaves toward the side opposite the incoming neighbour.
		Transform DisapperPos = bLeft == false ? m_kRightPos : m_kLeftPos;
		{
			NewPetModelControllerMovement M;
			M.m_kTargetNewPetModel = m_kCenterNode.Value;
			M.m_vctStartPos = m_kCenterNode.Value.transform.localPosition;
			M.m_qtnStartRotate = m_kCenterNode.Value.transform.localRotation;
			M.m_vctEndPos = DisapperPos.localPosition;
			M.m_qtbEndRotate = DisapperPos.localRotation;
			listNeed2Move.Add(M);
        }

		// With bLeft false, the previous node goes from the left slot to the centre, and the node
		// before it comes from the left generate pose to the left slot. With true, the previous
		// node goes out to the left generate pose.
		LinkedListNode<NewPetModelController> kNewPetNode = m_kCenterNode.Previous;
		if(kNewPetNode != null)
		{
			Vector3 NewPetPosVection = bLeft == false ? Vector3.zero : m_kLeftGeneratePos.localPosition;//左边的向右移动到左边就应该到达中心位置
			Quaternion NewPetPosRotation = bLeft == false ? Quaternion.identity : m_kLeftGeneratePos.localRotation;
            {
                NewPetModelControllerMovement M;
                M.m_kTargetNewPetModel = kNewPetNode.Value;
                M.m_vctStartPos = m_kLeftPos.localPosition;
                M.m_qtnStartRotate = m_kLeftPos.localRotation;
                M.m_vctEndPos = NewPetPosVection;
                M.m_qtbEndRotate = NewPetPosRotation;
                if(bLeft == false)
                {
                    kTempCenterNode = kNewPetNode;
                }
                listNeed2Move.Add(M);
            }
            if (bLeft == false)
			{
				LinkedListNode<NewPetModelController> kRefreshNode = kNewPetNode.Previous;
				if (kRefreshNode != null)
				{
					NewPetPosVection = m_kLeftPos.localPosition;
					NewPetPosRotation = m_kLeftPos.localRotation;
                    NewPetModelControllerMovement M;
                    M.m_kTargetNewPetModel = kRefreshNode.Value;
                    M.m_vctStartPos = m_kLeftGeneratePos.localPosition;
                    M.m_qtnStartRotate = m_kLeftGeneratePos.localRotation;
                    M.m_vctEndPos = NewPetPosVection;
                    M.m_qtbEndRotate = NewPetPosRotation;
                    listNeed2Move.Add(M);
                }
			}
		}
		// Mirrors the left side, using the next node and the right slots.
		LinkedListNode<NewPetModelController> kNewPetNode1 =  m_kCenterNode.Next;
		if(kNewPetNode1 != null)
		{
			Vector3 NewPetPosVection = bLeft == false ? m_kRightGeneratePos.localPosition : Vector3.zero;//右边的向左移动到右边就应该到达中心位置
			Quaternion NewPetPosRotation = bLeft == false ?m_kRightGeneratePos.localRotation : Quaternion.identity;
            {
                NewPetModelControllerMovement M;
                M.m_kTargetNewPetModel = kNewPetNode1.Value;
                M.m_vctStartPos = m_kRightPos.localPosition;
                M.m_qtnStartRotate = m_kRightPos.localRotation;
                M.m_vctEndPos = NewPetPosVection;
                M.m_qtbEndRotate = NewPetPosRotation;
                if(bLeft)
                {
                    kTempCenterNode = kNewPetNode1;
                }
                listNeed2Move.Add(M);
            }
            if (bLeft)
			{
				LinkedListNode<NewPetModelController> kRefreshNode = kNewPetNode1.Next;
				if (kRefreshNode != null)
				{
					NewPetPosVection = m_kRightPos.localPosition;
					NewPetPosRotation = m_kRightPos.localRotation;
                    NewPetModelControllerMovement M;
                    M.m_kTargetNewPetModel = kRefreshNode.Value;
                    M.m_vctStartPos = m_kRightGeneratePos.localPosition;
                    M.m_qtnStartRotate = m_kRightGeneratePos.localRotation;
                    M.m_vctEndPos = NewPetPosVection;
                    M.m_qtbEndRotate = NewPetPosRotation;
                    listNeed2Move.Add(M);
                }
			}
		}

		StartCoroutine(pTween.To(CENTER_ON_DURATION, delegate(float obj)
		{
			for (int i = 0; i < listNeed2Move.Count; i++)
			{
				NewPetModelControllerMovement M = listNeed2Move[i];
				var kNewPetModelTransform = M.m_kTargetNewPetModel.transform;
				if(kNewPetModelTransform != null)
				{
					kNewPetModelTransform.localPosition = Vector3.Lerp(M.m_vctStartPos, M.m_vctEndPos, obj);
					kNewPetModelTransform.localRotation = Quaternion.Lerp(M.m_qtnStartRotate, M.m_qtbEndRotate, obj);
				}
			}
		}
			,delegate 
			{
				// With 5 pets listed 3, 4, 0, 1, 2 and a move onto 4, the counts are 1 and 3. Node
				// 2 is wrapped to the front, giving 2, 3, 4, 0, 1.
				m_kCenterNode = kTempCenterNode;
				while(true)
				{
					int LeftCount = GetLeftNodeCount();
					int RightCount = GetRightNodeCount();
					if (Mathf.Abs(LeftCount - RightCount) < 2)
					{
						break;
					}
					if (LeftCount < RightCount)
					{
						MoveLastNode2First();
					}
					else
					{
						MoveFirstNode2Last();
					}
				}
				if (kOnCenterOnFinish != null)
				{
					kOnCenterOnFinish.Invoke();
				}
			}
		));
	}

	void MoveFirstNode2Last()
	{
		LinkedListNode<NewPetModelController> NeedMove = m_linkedListPets.First;
		m_linkedListPets.RemoveFirst();
		// Only the position is reset to the generate pose; the rotation keeps its current value.
		NeedMove.Value.transform.localPosition =  m_kRightGeneratePos.localPosition;
		m_linkedListPets.AddLast(NeedMove);
	}

	void MoveLastNode2First()
	{
		LinkedListNode<NewPetModelController> NeedMove = m_linkedListPets.Last;
		m_linkedListPets.RemoveLast();
		NeedMove.Value.transform.localPosition = m_kLeftGeneratePos.localPosition;
		m_linkedListPets.AddFirst(NeedMove);
	}

	/// <summary>
	/// Counts nodes from the centre to the left end, the centre included. A centre at the very
	/// front returns 0.
	/// </summary>
	int GetLeftNodeCount()
	{
		int Count = 1;//为了计上中间的Item
		// With A, B, centre, D, the walk starts at B with 1 and steps to A for 2, so the result
		// equals the number of nodes before the centre.
		LinkedListNode<NewPetModelController> LeftFirst = m_kCenterNode.Previous;
		if (LeftFirst == null)
		{
			return 0;
		}
		while(LeftFirst.Previous != null)
		{
			LeftFirst = LeftFirst.Previous;
			++ Count;
		}
		return Count;
	}

	/// <summary>
	/// Same as the left count, but toward the right end.
	/// </summary>
	int GetRightNodeCount()
	{
		int Count = 1;//为了计上中间的Item
		// In the same example this walk returns 1.
		LinkedListNode<NewPetModelController> LeftFirst = m_kCenterNode.Next;
		if (LeftFirst == null)
		{
			return 0;
		}
		while(LeftFirst.Next != null)
		{
			LeftFirst = LeftFirst.Next;
			++ Count;
		}
		return Count;
	}
}
