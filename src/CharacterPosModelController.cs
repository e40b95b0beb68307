/*
 * Lays out every configured character model in a horizontal carousel around a center slot and
 * animates one-step moves left or right. The models sit in a linked list in left-to-right order,
 * with m_kCenterNode marking the middle one. Only the center and its direct neighbours use visible
 * slots; the rest wait at the left or right generate positions. GenerateAllCharacters fills the
 * list and tweens the two neighbours into view, Move tweens one step and then rebalances so both
 * sides differ by at most one, and ClearAllCharacters recycles the models.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CharacterPosModelController : MonoBehaviour
{
    /// <summary>
    /// Seconds for the two nearest neighbours to slide from the generate positions into the visible
    /// side slots after generation.
    /// </summary>
    private const float GENERATE_LERP_TIME = 0.5f;
    /// <summary>
    /// Seconds for one Move step. The list is rebalanced and m_kCenterNode updated only once this
    /// tween ends.
    /// </summary>
    private const float CENTER_ON_DURATION = 0.4f;

    /// <summary>
    /// Visible slots just left and right of the center. Move and ClearAllCharacters treat the
    /// center slot itself as the container's local origin with identity rotation.
    /// </summary>
    [SerializeField]
    private Transform m_kLeftPos;
    [SerializeField]
    private Transform m_kRightPos;

    /// <summary>
    /// Parking positions for models outside the three visible slots, and the points from which they
    /// slide in.
    /// </summary>
    [SerializeField]
    private Transform m_kLeftGeneratePos;
    [SerializeField]
    private Transform m_kRightGeneratePos;

    /// <summary>
    /// Ordered left to right: AddFirst places a model further left and AddLast further right.
    /// </summary>
    private LinkedList<CharacterModelController> m_linkedListPets =
        new LinkedList<CharacterModelController>();

    /// <summary>
    /// Stays on the node from before a Move until that Move's tween finishes.
    /// </summary>
    private LinkedListNode<CharacterModelController> m_kCenterNode;

    /// <summary>
    /// Builds the carousel around an existing model, which becomes the center and is not moved. Its
    /// Config must be in CharacterConfigList, because its index seeds both walks.
    /// </summary>
    public void GenerateAllCharacters(CharacterModelController kCurrentCharacterModel,
        Transform kCharacterContainer, Action kOnGenerateFinish)
    {
        CharacterModelController kLeftCharacterModel = null;
        CharacterModelController kRightCharacterModel = null;

        int characterCount = ConfigData.Instance.CharacterConfigList.Count;

        // Both walks start at the current model's index. The left walk steps backwards and the
        // right walk forwards through the config list, wrapping at the ends.
        int tempIndex1 = ConfigData.Instance.CharacterConfigList.IndexOf(kCurrentCharacterModel.Config);
        int tempLeftIndex = tempIndex1;
        int tempRightIndex = tempIndex1;

        m_kCenterNode = new LinkedListNode<CharacterModelController>(kCurrentCharacterModel);
        m_linkedListPets.AddFirst(m_kCenterNode);
        int tempLeftNum = 0;
        int tempRightNum = 0;
        // Runs count - 1 times, once per other character, alternating sides and starting left, so
        // the left gets the extra model when the count is even. Example: 5 configs with the
        // current one at index 2 add 1 left, 3 right, 0 left, 4 right, giving 0, 1, 2, 3, 4 with 2
        // centered. With 4 configs and the current one at index 0, the result is 2, 3, 0, 1.
        for (int i = characterCount - 1; i > 0; i--)
        {
            if (tempLeftNum <= tempRightNum)
            {
                // Steps one index back, wrapping 0 to characterCount - 1.
                tempLeftIndex = tempLeftIndex == 0 ? characterCount - 1 : (tempLeftIndex - 1) % characterCount;
                CharacterModelController pCharacterModelController = CharacterPreLoader.Instance.CreatElfModel(
                    ConfigData.Instance.CharacterConfigList[tempLeftIndex].ID, false, false, kCharacterContainer);
                // Every new model starts at its side's generate position; only the first one per
                // side is then tweened into view.
                Transform tempTransform = m_kLeftGeneratePos;
                pCharacterModelController.transform.localPosition = tempTransform.localPosition;
                pCharacterModelController.transform.localRotation = tempTransform.localRotation;
                // The first model added on a side is the center's direct neighbour, so it is the
                // one that slides into the visible slot.
                if (tempLeftNum == 0)
                {
                    kLeftCharacterModel = pCharacterModelController;
                }
                tempLeftNum++;
                m_linkedListPets.AddFirst(
                    new LinkedListNode<CharacterModelController>(pCharacterModelController));
            }
            else
            {
                tempRightIndex = (tempRightIndex + 1) % characterCount;
                CharacterModelController pCharacterModelController = CharacterPreLoader.Instance.CreatElfModel(
                    ConfigData.Instance.CharacterConfigList[tempRightIndex].ID, false, false, kCharacterContainer);
                Transform tempTransform = m_kRightGeneratePos;
                pCharacterModelController.transform.localPosition = tempTransform.localPosition;
                pCharacterModelController.transform.localRotation = tempTransform.localRotation;
                if (tempRightNum == 0)
                {
                    kRightCharacterModel = pCharacterModelController;
                }
                tempRightNum++;
                m_linkedListPets.AddLast(
                    new LinkedListNode<CharacterModelController>(pCharacterModelController));
            }

        }
        // Vector3.Lerp and Quaternion.Lerp clamp their factor to 0..1. kOnGenerateFinish is handed
        // to pTween.To after the interpolation callback.
        StartCoroutine(pTween.To(GENERATE_LERP_TIME, (float obj) =>
        {
            if (kLeftCharacterModel != null)
            {
                kLeftCharacterModel.transform.localPosition = Vector3.Lerp(
                    m_kLeftGeneratePos.localPosition, m_kLeftPos.localPosition, obj);
                kLeftCharacterModel.transform.localRotation = Quaternion.Lerp(
                    m_kLeftGeneratePos.localRotation, m_kLeftPos.localRotation, obj);
            }
            if (kRightCharacterModel != null)
            {
                kRightCharacterModel.transform.localPosition = Vector3.Lerp(
                    m_kRightGeneratePos.localPosition, m_kRightPos.localPosition, obj);
                kRightCharacterModel.transform.localRotation = Quaternion.Lerp(
                    m_kRightGeneratePos.localRotation, m_kRightPos.localRotation, obj);
            }
        }, kOnGenerateFinish));
    }

    /// <summary>
    /// Builds the carousel around certainCharacterId instead of the given model. A new model for
    /// that id takes the given model's place and becomes the center. The given model is reused in
    /// its own position in the ring instead of being created again. certainCharacterId must be a
    /// key of CharacterConfigDic.
    /// </summary>
    public void GenerateAllCharacters(CharacterModelController kCurrentCharacterModel, int certainCharacterId,
        Transform kCharacterContainer, Action kOnGenerateFinish)
    {
        CharacterModelController kLeftCharacterModel = null;
        CharacterModelController kRightCharacterModel = null;

        int characterCount = ConfigData.Instance.CharacterConfigList.Count;

        Cfg_CharacterConfig characterConfig = ConfigData.Instance.CharacterConfigDic[certainCharacterId];
        int tempIndex1 = ConfigData.Instance.CharacterConfigList.IndexOf(characterConfig);

        // The new center copies the given model's local position and rotation, so it appears where
        // that model stood.
        CharacterModelController m_kCurrentCharacterModel = CharacterPreLoader.Instance.CreatElfModel(
            certainCharacterId, false, false, kCharacterContainer);
        m_kCurrentCharacterModel.transform.localPosition = kCurrentCharacterModel.transform.localPosition;
        m_kCurrentCharacterModel.transform.localRotation = kCurrentCharacterModel.transform.localRotation;

        int tempLeftIndex = tempIndex1;
        int tempRightIndex = tempIndex1;

        m_kCenterNode = new LinkedListNode<CharacterModelController>(m_kCurrentCharacterModel);
        m_linkedListPets.AddFirst(m_kCenterNode);
        int tempLeftNum = 0;
        int tempRightNum = 0;
        for (int i = characterCount - 1; i > 0; i--)
        {
            if (tempLeftNum <= tempRightNum)
            {
                tempLeftIndex = tempLeftIndex == 0 ? characterCount - 1 : (tempLeftIndex - 1) % characterCount;
                // When the walk reaches the given model's id, that model is moved to the generate
                // position and linked in place of a new one; continue skips creating a duplicate.
                // If it is the direct neighbour, it then tweens in from there like any other.
                if (ConfigData.Instance.CharacterConfigList[tempLeftIndex].ID == kCurrentCharacterModel.Config.ID)
                {
                    Transform tempTransform = m_kLeftGeneratePos;
                    kCurrentCharacterModel.transform.localPosition = tempTransform.localPosition;
                    kCurrentCharacterModel.transform.localRotation = tempTransform.localRotation;
                    if (tempLeftNum == 0)
                    {
                        kLeftCharacterModel = kCurrentCharacterModel;
                    }
                    m_linkedListPets.AddFirst(
                        new LinkedListNode<CharacterModelController>(kCurrentCharacterModel));
                    tempLeftNum++;
                    continue;
                }
                CharacterModelController pCharacterModelController = CharacterPreLoader.Instance.CreatElfModel(
                    ConfigData.Instance.CharacterConfigList[tempLeftIndex].ID, false, false, kCharacterContainer);
                Transform tempTransform1 = m_kLeftGeneratePos;
                pCharacterModelController.transform.localPosition = tempTransform1.localPosition;
                pCharacterModelController.transform.localRotation = tempTransform1.localRotation;
                if (tempLeftNum == 0)
                {
                    kLeftCharacterModel = pCharacterModelController;
                }
                tempLeftNum++;
                m_linkedListPets.AddFirst(
                    new LinkedListNode<CharacterModelController>(pCharacterModelController));
            }
            else
            {
                tempRightIndex = (tempRightIndex + 1) % characterCount;
                // Same reuse as on the left side, linked at the right end.
                if (ConfigData.Instance.CharacterConfigList[tempRightIndex].ID == kCurrentCharacterModel.Config.ID)
                {
                    Transform tempTransform = m_kRightGeneratePos;
                    kCurrentCharacterModel.transform.localPosition = tempTransform.localPosition;
                    kCurrentCharacterModel.transform.localRotation = tempTransform.localRotation;
                    if (tempRightNum == 0)
                    {
                        kRightCharacterModel = kCurrentCharacterModel;
                    }
                    m_linkedListPets.AddLast(
                        new LinkedListNode<CharacterModelController>(kCurrentCharacterModel));
                    tempRightNum++;
                    continue;
                }
                CharacterModelController pCharacterModelController = CharacterPreLoader.Instance.CreatElfModel(
                    ConfigData.Instance.CharacterConfigList[tempRightIndex].ID, false, false, kCharacterContainer);
                Transform tempTransform1 = m_kRightGeneratePos;
                pCharacterModelController.transform.localPosition = tempTransform1.localPosition;
                pCharacterModelController.transform.localRotation = tempTransform1.localRotation;
                if (tempRightNum == 0)
                {
                    kRightCharacterModel = pCharacterModelController;
                }
                tempRightNum++;
                m_linkedListPets.AddLast(
                    new LinkedListNode<CharacterModelController>(pCharacterModelController));
            }

        }

        // Same neighbour tween as in the other overload.
        StartCoroutine(pTween.To(GENERATE_LERP_TIME, (float obj) =>
        {
            if (kLeftCharacterModel != null)
            {
                kLeftCharacterModel.transform.localPosition = Vector3.Lerp(
                    m_kLeftGeneratePos.localPosition, m_kLeftPos.localPosition, obj);
                kLeftCharacterModel.transform.localRotation = Quaternion.Lerp(
                    m_kLeftGeneratePos.localRotation, m_kLeftPos.localRotation, obj);
            }
            if (kRightCharacterModel != null)
            {
                kRightCharacterModel.transform.localPosition = Vector3.Lerp(
                    m_kRightGeneratePos.localPosition, m_kRightPos.localPosition, obj);
                kRightCharacterModel.transform.localRotation = Quaternion.Lerp(
                    m_kRightGeneratePos.localRotation, m_kRightPos.localRotation, obj);
            }
        }, kOnGenerateFinish));
    }

    /// <summary>
    /// 左右切换Pet
    /// </summary>
    /// <param name="bLeft">true为向左移动，false为向右移动</param>
    /// <param name="kOnCenterOnFinish">CenterOn动画播放完成之后的回调</param>
    /// <returns>返回新的Pet的id</returns>
    public int Move(bool bLeft, Action kOnCenterOnFinish)
    {
        // Collects a start and end pose for each model that changes slot; one tween interpolates
        // all of them together.
        List<CharacterModelControllerMovement> listNeed2Move = new List<CharacterModelControllerMovement>();

        //新的中心节点
        LinkedListNode<CharacterModelController> kTempCenterNode = null;

        // With two models the side the move needs can be empty: the other side's far end node
        // comes over to it first, parked at that side's generate position, as the rebalance does.
        if ((bLeft ? m_kCenterNode.Next : m_kCenterNode.Previous) == null && m_linkedListPets.Count > 1)
        {
            // Example with two models A and C, C centered: moving left turns A, C into C, A, so A
            // becomes the right neighbour that slides to the center.
            LinkedListNode<CharacterModelController> tempNode = bLeft ? m_linkedListPets.First : m_linkedListPets.Last;
            m_linkedListPets.Remove(tempNode);
            tempNode.Value.transform.localPosition = bLeft ? m_kRightGeneratePos.localPosition : m_kLeftGeneratePos.localPosition;
            if (bLeft)
            {
                m_linkedListPets.AddLast(tempNode);
            }
            else
            {
                m_linkedListPets.AddFirst(tempNode);
            }
        }
        
        //当前中心要移动到的位置
        Transform tempPos = bLeft ? m_kLeftPos : m_kRightPos;

        //当前中心位置的尺寸，移动到中心左边或右边的位置
        listNeed2Move.Add(new CharacterModelControllerMovement
        {
            m_kTargetNewPetModel = m_kCenterNode.Value,
            m_vctStartPos = m_kCenterNode.Value.transform.localPosition,
            m_qtnStartRotate = m_kCenterNode.Value.transform.localRotation,
            m_vctEndPos = tempPos.localPosition,
            m_qtbEndRotate = tempPos.localRotation
        });

        // The left neighbour's start pose is taken from m_kLeftPos, not its current transform,
        // because after a rebalance it is expected to sit in that slot.
        LinkedListNode<CharacterModelController> kLeftMostNode = m_kCenterNode.Previous;
        if (kLeftMostNode != null)
        {
            //中心左边尺寸，向左移动时移到隐藏位置，向右移动时移到中心
            Vector3 endPos = bLeft ? m_kLeftGeneratePos.localPosition : Vector3.zero;
            Quaternion endRot = bLeft ? m_kLeftGeneratePos.localRotation : Quaternion.identity;
            listNeed2Move.Add(new CharacterModelControllerMovement
            {
                m_kTargetNewPetModel = kLeftMostNode.Value,
                m_vctStartPos = m_kLeftPos.localPosition,
                m_qtnStartRotate = m_kLeftPos.localRotation,
                m_vctEndPos = endPos,
                m_qtbEndRotate = endRot
            });
            //如果是后移，则更新当前中心尺寸
            if (!bLeft)
            {
                kTempCenterNode = kLeftMostNode;
            }
            //再左边那个，从隐藏位置移到左边
            if (!bLeft)
            {
                // After the last rebalance this node, if present, is parked at the left generate
                // position, which is why its tween starts there.
                LinkedListNode<CharacterModelController> kNextNode = kLeftMostNode.Previous;
                if (kNextNode != null)
                {
                    endPos = m_kLeftPos.localPosition;
                    endRot = m_kLeftPos.localRotation;
                    listNeed2Move.Add(new CharacterModelControllerMovement
                    {
                        m_kTargetNewPetModel = kNextNode.Value,
                        m_vctStartPos = m_kLeftGeneratePos.localPosition,
                        m_qtnStartRotate = m_kLeftGeneratePos.localRotation,
                        m_vctEndPos = endPos,
                        m_qtbEndRotate = endRot
                    });
                }
            }
        }

        // Mirrors the left neighbour: it starts from m_kRightPos, and when bLeft is true it
        // becomes the new center.
        LinkedListNode<CharacterModelController> kRightMostNode = m_kCenterNode.Next;
        if (kRightMostNode != null)
        {
            //中心右边尺寸，向左移动时移到中心，向右移动时移到隐藏位置
            Vector3 endPos = bLeft ? Vector3.zero : m_kRightGeneratePos.localPosition;
            Quaternion endRot = bLeft ? Quaternion.identity : m_kRightGeneratePos.localRotation;
            listNeed2Move.Add(new CharacterModelControllerMovement
            {
                m_kTargetNewPetModel = kRightMostNode.Value,
                m_vctStartPos = m_kRightPos.localPosition,
                m_qtnStartRotate = m_kRightPos.localRotation,
                m_vctEndPos = endPos,
                m_qtbEndRotate = endRot
            });
            //如果是前移，则更新当前中心尺寸
            if (bLeft)
            {
                kTempCenterNode = kRightMostNode;
            }
            //再右边那个，从隐藏位置移到右边
            if (bLeft)
            {
                // Parked at the right generate position after the last rebalance, so its tween
                // starts there.
                LinkedListNode<CharacterModelController> kNextNode = kRightMostNode.Next;
                if (kNextNode != null)
                {
                    endPos = m_kRightPos.localPosition;
                    endRot = m_kRightPos.localRotation;
                    listNeed2Move.Add(new CharacterModelControllerMovement
                    {
                        m_kTargetNewPetModel = kNextNode.Value,
                        m_vctStartPos = m_kRightGeneratePos.localPosition,
                        m_qtnStartRotate = m_kRightGeneratePos.localRotation,
                        m_vctEndPos = endPos,
                        m_qtbEndRotate = endRot
                    });
                }
            }
        }

        // Every entry in listNeed2Move is driven by the same progress value, so all affected
        // models arrive together.
        StartCoroutine(pTween.To(CENTER_ON_DURATION, (float obj) =>
        {
            for (int i = 0; i < listNeed2Move.Count; i++)
            {
                CharacterModelControllerMovement pCharacterModelControllerMovement =
                    listNeed2Move[i];
                Transform tempTransform = pCharacterModelControllerMovement.m_kTargetNewPetModel.transform;
                if (tempTransform != null)
                {
                    tempTransform.localPosition = Vector3.Lerp(
                        pCharacterModelControllerMovement.m_vctStartPos,
                        pCharacterModelControllerMovement.m_vctEndPos, obj);
                    tempTransform.localRotation = Quaternion.Lerp(
                        pCharacterModelControllerMovement.m_qtnStartRotate,
                        pCharacterModelControllerMovement.m_qtbEndRotate, obj);
                }
            }
        }, () =>
        {
            // The center only changes here, after the tween. Move returns the new center's ID
            // before this runs, so a second Move started earlier still plans from the old center.
            m_kCenterNode = kTempCenterNode;
            while (true)
            {
                // The counts cover every node on each side of the center. Either side may be empty.
                int tempLeftNum = 0;
                for (LinkedListNode<CharacterModelController> tempNode = m_kCenterNode.Previous;
                        tempNode != null; tempNode = tempNode.Previous)
                {
                    tempLeftNum++;
                }

                int tempRightNum = 0;
                for (LinkedListNode<CharacterModelController> tempNode = m_kCenterNode.Next;
                        tempNode != null; tempNode = tempNode.Next)
                {
                    tempRightNum++;
                }
                // Stops once the sides differ by at most one. Example: five models 0, 1, 2, 3, 4
                // centered on 2 and moved left center on 3, with three on the left and one on the
                // right. The difference of 2 sends 0 from the front to the right end, giving 1, 2,
                // 3, 4, 0 with two on each side.
                if (Mathf.Abs(tempLeftNum - tempRightNum) < 2)
                {
                    break;
                }
                // The moved node is always a far end, so it is snapped to the generate position on
                // its new side, where the next Move expects parked models to wait.
                if (tempLeftNum < tempRightNum)
                {
                    LinkedListNode<CharacterModelController> tempNode = m_linkedListPets.Last;
                    m_linkedListPets.RemoveLast();
                    tempNode.Value.transform.localPosition = m_kLeftGeneratePos.localPosition;
                    m_linkedListPets.AddFirst(tempNode);
                }
                else
                {
                    LinkedListNode<CharacterModelController> tempNode = m_linkedListPets.First;
                    m_linkedListPets.RemoveFirst();
                    tempNode.Value.transform.localPosition = m_kRightGeneratePos.localPosition;
                    m_linkedListPets.AddLast(tempNode);
                }
            }

            if (kOnCenterOnFinish != null)
            {
                kOnCenterOnFinish();
            }
        }));

        // kTempCenterNode is null only with a single model, which has no neighbour to move to.
        return kTempCenterNode.Value.Config.ID;
    }

    /// <summary>
    /// Null until a generation has set the center node.
    /// </summary>
    public CharacterModelController CenterCharacter
    {
        get
        {
            if (m_kCenterNode != null)
            {
                return m_kCenterNode.Value;
            }
            return null;
        }
    }

    /// <summary>
    /// Recycles every model except the one matching the saved current selection, which is put back
    /// at the center slot. m_kCenterNode is not reset here, so CenterCharacter keeps returning the
    /// previous center until the next generation.
    /// </summary>
    public void ClearAllCharacters()
    {
        for (LinkedListNode<CharacterModelController> tempNode = m_linkedListPets.First;
            tempNode != null; )
        {
            // Next is read before Remove, because a removed LinkedListNode no longer links to its
            // neighbours.
            LinkedListNode<CharacterModelController> tempNodeNext = tempNode.Next;
            if(tempNode.Value.Config.ID != GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId)
            {
                CharacterPreLoader.Instance.RecycleElfModel(tempNode.Value);
                m_linkedListPets.Remove(tempNode);
            }
            else
            {
                tempNode.Value.transform.localPosition = Vector3.zero;
                tempNode.Value.transform.localRotation = Quaternion.identity;
            }
            tempNode = tempNodeNext;
        }
        // Drops the remaining nodes, including the kept model's, which stays in the scene but is
        // no longer tracked here.
        m_linkedListPets.Clear();
    }
}
