/*
 * Drives a follow camera for gameplay and the move to close-up UI cameras. Awake snapshots the
 * starting pose, clip settings, follow distances and the pet and character cameras' local poses,
 * and OnStartGame, OnReviveBegin and OnEndGame restore parts of that snapshot and toggle
 * mStopFollowTrans. Gameplay moves mFollowTrans through UpdateFollowTrans, and LateUpdate then
 * places the camera with GetEndPos, blending by mLerpRate during a LerpCamera tween and adding the
 * mVecShake offset that Shake writes. StartTweenUICameraBack replays StartTweenUICamera backwards
 * and restores the culling mask it narrowed.
 */
using UnityEngine;

public class CameraController : SingletonOnAwake<CameraController>
{
    [HideInInspector]
    public bool mStopFollowTrans = true;
    public Transform mFollowTrans;

    /// <summary>
    /// Distances from mFollowTrans behind its flattened forward and straight up, used by GetEndPos;
    /// OnStartGame and OnEndGame reset them to the Awake values.
    /// </summary>
    public float mZDistance;
    public float mHDistance;
    public float mRotationSpeed;
    public float mHeightSpeed;

    [SerializeField] private Camera m_kPetCamera;//宠物摄像机
    [SerializeField] private Camera m_kCharacterCamera;//人物摄像机
    /// <summary>
    /// Offset added to both the camera position and its look target in LateUpdate; only the Shake
    /// tween writes it.
    /// </summary>
    private Vector3 mVecShake;
    public Camera mCamera;

    private Vector3 m_vctDefaultCamPos;//默认摄像机位置
    private Quaternion m_vctDefaultCamRotaion;//默认摄像机朝向

    private float m_dDefaultFieldOfView;
    private float m_dDefaultClipNearPanel;

    private bool mIsLerpCamera = false;
    private float mLerpRate = 0;

    private Vector3 mFollowTransDefaultPos;
    private Animation m_kStartSceneAni;
    private float m_dDefaultZDistance;
    private float m_dDefaultHDistance;
    public float DefaultZDistance { get { return m_dDefaultZDistance; } }
    public float DefaultHDistance { get { return m_dDefaultHDistance; } }

    /// <summary>
    /// Close-up pose for the main camera: CamerTO is a local position and CamerTOEgule Euler angles
    /// in degrees, used as tween end points.
    /// </summary>
    protected Vector3 CamerTO = new Vector3(-3.45f, 2.8f, 22.51f);//UI界面相机位置
    protected Vector3 CamerTOEgule = new Vector3(24.8f, 90.4f, 0);//UI界面相机朝向

    private Vector3 m_vctDefaultPetCameraPos;//宠物摄像机默认位置
    private Quaternion m_qtnDefaultPetCameraRotation;//宠物摄像机默认朝向
    private Vector3 m_vctDefaultCharacterCameraPos;//人物摄像机默认位置
    private Quaternion m_qtnDefaultCharacterCameraRotation;//人物摄像机默认朝向

    public override void Awake()
    {
        base.Awake();
        m_vctDefaultCamPos = mCacheTransform.position;
        m_vctDefaultCamRotaion = mCacheTransform.rotation;
        mFollowTransDefaultPos = mFollowTrans.position;
        // The field of view is fixed at 59 rather than read from mCamera, so every reset below
        // sets 59.
        m_dDefaultFieldOfView = 59f;
        m_dDefaultClipNearPanel = mCamera.nearClipPlane;
        m_kStartSceneAni = GetComponent<Animation>();
        m_dDefaultZDistance = mZDistance;
        m_dDefaultHDistance = mHDistance;

        m_vctDefaultPetCameraPos = m_kPetCamera.transform.localPosition;
        m_qtnDefaultPetCameraRotation = m_kPetCamera.transform.localRotation;
        m_vctDefaultCharacterCameraPos = m_kCharacterCamera.transform.localPosition;
        m_qtnDefaultCharacterCameraRotation = m_kCharacterCamera.transform.localRotation;
    }

    public void OnStartGame()
    {
        mCamera.fieldOfView = m_dDefaultFieldOfView;
        mCamera.nearClipPlane = m_dDefaultClipNearPanel;
        mStopFollowTrans = false;
        mIsLerpCamera = false;
        mZDistance = m_dDefaultZDistance;
        mHDistance = m_dDefaultHDistance;
    }

    /// <summary>
    /// Unlike OnStartGame, revive keeps the current near clip plane, follow distances and lerp
    /// state.
    /// </summary>
    public void OnReviveBegin()
    {
        mCamera.fieldOfView = m_dDefaultFieldOfView;
        mStopFollowTrans = false;
    }

    public void OnEndGame()
    {
        mStopFollowTrans = true;
        transform.position = m_vctDefaultCamPos;
        transform.rotation = m_vctDefaultCamRotaion;
        mCamera.fieldOfView = m_dDefaultFieldOfView;
        mCamera.nearClipPlane = m_dDefaultClipNearPanel;
        mFollowTrans.position = mFollowTransDefaultPos;
        mZDistance = m_dDefaultZDistance;
        mHDistance = m_dDefaultHDistance;
    }

    public void UpdateFollowTrans(Vector3 pos, Vector3 forward, float dRatioHeightSpeed = 1.0f)
    {
        mFollowTrans.forward = forward;
        Vector3 p = mFollowTrans.position;
        // Mathf.Lerp clamps its weight to 0..1. With mHeightSpeed 5, a 0.02 s frame and ratio 1, y
        // moves 5*0.02 = 10% of the gap. x uses a fixed speed of 8, and a ratio of 0 gives weight
        // 1, so both axes jump straight to pos.
        pos.y = Mathf.Lerp(p.y, pos.y, dRatioHeightSpeed != 0 ? mHeightSpeed * Time.deltaTime * dRatioHeightSpeed : 1);
        pos.x = Mathf.Lerp(mFollowTrans.position.x, pos.x, dRatioHeightSpeed != 0 ? 8 * Time.deltaTime : 1);
        mFollowTrans.position = pos;
    }

    public void Shake()
    {
        Shake(30f);
    }
    /// <summary>
    /// Each tween step adds a random unit-sphere sample to diff, so the offset wanders, while (1 -
    /// t) shrinks it as t grows; z is zeroed so the shake stays in world x and y.
    /// </summary>
    public void Shake(float amplitude)
    {
        Vector3 diff = Vector3.zero;
        StartCoroutine(pTween.To(0.3f, (t) =>
        {
            diff += Random.insideUnitSphere;
            mVecShake = (1f - t) * diff * amplitude * Time.deltaTime;
            mVecShake.z = 0;
        }));
    }

    public Vector3 GetEndPos()
    {
        // The camera's forward turns only part of the way toward mFollowTrans.forward each frame,
        // by the weight mRotationSpeed * deltaTime, which Quaternion.Lerp clamps to 1.
        Vector3 unitForward = mCacheTransform.forward;
        Vector3 followForward = mFollowTrans.forward;
        Quaternion rotateQuaternion = Quaternion.FromToRotation(unitForward, followForward);

        //先绕y轴翻转
        Quaternion newRotateQuaternion = Quaternion.Lerp(Quaternion.identity, rotateQuaternion, mRotationSpeed * Time.deltaTime);

        Vector3 newForward = newRotateQuaternion * unitForward;
        // Flattening keeps the height purely from mHDistance. Example: forward (0, 0, 1),
        // mZDistance 6 and mHDistance 3 give the target position plus (0, 3, -6).
        newForward.y = 0;
        newForward.Normalize();

        //再偏移
        Vector3 newPos = mFollowTrans.position + (-newForward) * mZDistance + Vector3.up * mHDistance;

        return newPos;

    }

    /// <summary>
    /// mIsLerpCamera stays set while the tween runs; each step stores its value in mLerpRate, which
    /// LateUpdate uses as a blend weight, and completion turns lerping off.
    /// </summary>
    public void LerpCamera(float time)
    {
        mIsLerpCamera = true;
        StartCoroutine(pTween.To(time, (v) =>
        {
            mLerpRate = v;
        }, () =>
        {
                mIsLerpCamera = false;
            }));
    }

    void LateUpdate()
    {
        if (!mStopFollowTrans)
        {
            Vector3 endPos = GetEndPos();
            Vector3 followCharacterPos = mFollowTrans.position;
            // While lerping, the camera covers only mLerpRate of the gap to the goal each frame,
            // so it eases in rather than snapping.
            if (mIsLerpCamera)
            {
                endPos = Vector3.Lerp(mCacheTransform.position, endPos, mLerpRate);
            }

            mCacheTransform.position = endPos + mVecShake;

            if (mIsLerpCamera)
            {
                // The look rotation is taken from the already updated position and eased by
                // mLerpRate; without lerping, LookAt aims at the shaken target point.
                Quaternion rotate = Quaternion.LookRotation((followCharacterPos - mCacheTransform.position).normalized);
                mCacheTransform.rotation = Quaternion.Lerp(mCacheTransform.rotation, rotate, mLerpRate);
            }
            else
            {
                mCacheTransform.LookAt(followCharacterPos + mVecShake);
            }

        }
    }

    void OnDrawGizmos()
    {
        if (PlayerController.Instance != null)
        {
            Vector3 playerPos = PlayerController.Instance.transform.position;
            Vector3 camerPos = this.transform.position;
            Gizmos.DrawLine(camerPos, playerPos);
        }
    }

    /// <summary>
    /// 开始显示UI界面相机，关闭场景相机
    /// </summary>
    public void StartTweenUICamera(bool bPet = true)
    {
        // bPet picks the pet layer, pose and camera; false picks the character ones. The chosen
        // layer is masked out of the main camera so it stops drawing that model.
        LAYER_TYPE layerType = !bPet ? LAYER_TYPE.LAYER_CHARACTER : LAYER_TYPE.Pet;//MESH模型类型
        Vector3 vctDefaultPetOrCharacterPos = !bPet ? m_vctDefaultCharacterCameraPos : m_vctDefaultPetCameraPos;//目标位置
        Quaternion qtnDefaultPetOrCharacterRotate = !bPet ? m_qtnDefaultCharacterCameraRotation : m_qtnDefaultPetCameraRotation;//目标朝向
        Camera kTargetCamera = !bPet ? m_kCharacterCamera : m_kPetCamera;//目标相机

        int _notCullingPetLayerMask = ~LayerManager.GetLayerMaskByLayerType(layerType);
        mCamera.cullingMask = mCamera.cullingMask & _notCullingPetLayerMask;
        kTargetCamera.enabled = true;
        kTargetCamera.transform.localPosition = m_vctDefaultCamPos;
        kTargetCamera.transform.localRotation = m_vctDefaultCamRotaion;
        // Over 0.3 s both cameras blend from the main camera's default pose toward their close-up
        // poses; the main camera is disabled only on completion, so it keeps rendering during the
        // move.
        StartCoroutine(pTween.To(0.3f, (v) =>//协程执行摄像机位置和朝向的移动 及时关闭场景摄像机
         {
             //角色位置旋转
             mCacheTransform.localRotation = Quaternion.Lerp(m_vctDefaultCamRotaion, Quaternion.Euler(CamerTOEgule), v);
             mCacheTransform.localPosition = Vector3.Lerp(m_vctDefaultCamPos, CamerTO, v);
             //人物位置旋转
             kTargetCamera.transform.localPosition = Vector3.Lerp(m_vctDefaultCamPos, vctDefaultPetOrCharacterPos, v);
             kTargetCamera.transform.localRotation = Quaternion.Lerp(m_vctDefaultCamRotaion, qtnDefaultPetOrCharacterRotate, v);
         }, () =>
         {
             mCamera.enabled = false;
         }));
    }

    /// <summary>
    /// 关闭UI界面相机，开始显示场景相机
    /// </summary>
    public void StartTweenUICameraBack(bool bPet = true)
    {
        LAYER_TYPE layerType = !bPet ? LAYER_TYPE.LAYER_CHARACTER : LAYER_TYPE.Pet;//MESH模型类型
        Vector3 vctDefaultPetOrCharacterPos = !bPet ? m_vctDefaultCharacterCameraPos : m_vctDefaultPetCameraPos;//目标位置
        Quaternion qtnDefaultPetOrCharacterRotate = !bPet ? m_qtnDefaultCharacterCameraRotation : m_qtnDefaultPetCameraRotation;//目标朝向
        Camera kTargetCamera = !bPet ? m_kCharacterCamera : m_kPetCamera;//目标相机
        
        // The main camera is enabled first so it renders while the weights run from 1 - v back
        // toward the default pose.
        mCamera.enabled = true;
        StartCoroutine(pTween.To(0.3f, (v) =>//协程执行摄像机位置和朝向的移动 及时关闭场景摄像机
        {
            mCacheTransform.localRotation = Quaternion.Lerp(m_vctDefaultCamRotaion, Quaternion.Euler(CamerTOEgule), 1 - v);
            mCacheTransform.localPosition = Vector3.Lerp(m_vctDefaultCamPos, CamerTO, 1 - v);
            //人物位置旋转
            kTargetCamera.transform.localPosition = Vector3.Lerp(m_vctDefaultCamPos, vctDefaultPetOrCharacterPos, 1-v);
            kTargetCamera.transform.localRotation = Quaternion.Lerp(m_vctDefaultCamRotaion, qtnDefaultPetOrCharacterRotate, 1-v);
        }, () =>
       {
           // On completion both cameras snap to the main camera's default pose, the target camera
           // is disabled and the layer removed by StartTweenUICamera returns to the culling mask.
           mCacheTransform.localRotation = m_vctDefaultCamRotaion;
           mCacheTransform.localPosition = m_vctDefaultCamPos;
           kTargetCamera.transform.localPosition = m_vctDefaultCamPos;
           kTargetCamera.transform.localRotation = m_vctDefaultCamRotaion;
           kTargetCamera.enabled = false;
           mCamera.cullingMask = mCamera.cullingMask | LayerManager.GetLayerMaskByLayerType(layerType);
       }));
    }
}
