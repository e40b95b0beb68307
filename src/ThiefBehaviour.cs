using UnityEngine;

/// <summary>
/// The thief that runs off with the coins (ThiefContainer): Move carries him along the road by a
/// signed speed each step, OnJump throws him up by a jump of the given height that gravity brings
/// down again, and at the end of the game he flees at ESCAPE_SPEED_MULTI times his speed.
/// </summary>
public class ThiefBehaviour : MonoBehaviour
{
    public static float m_staticJumpHeight = 2f;

    const float GRAVITY = 50f;
    const float ESCAPE_SPEED_MULTI = 3f;

    [SerializeField]
    private Animator m_kAnimator;

    private float m_dVerticalSpeed;
    private float m_dGroundY;
    private bool m_bJumping;
    private bool m_bEscape;

    void OnEnable()
    {
        m_bJumping = false;
        m_bEscape = false;
        m_dVerticalSpeed = 0;
    }

    public void Move(float dSpeed)
    {
        float dDeltaTime = Time.deltaTime;
        Vector3 pos = transform.position;
        pos.z += dSpeed * (m_bEscape ? ESCAPE_SPEED_MULTI : 1f) * dDeltaTime;
        if (m_bJumping)
        {
            m_dVerticalSpeed -= GRAVITY * dDeltaTime;
            pos.y += m_dVerticalSpeed * dDeltaTime;
            if (pos.y <= m_dGroundY)
            {
                pos.y = m_dGroundY;
                m_bJumping = false;
                m_dVerticalSpeed = 0;
            }
        }
        transform.position = pos;
    }

    public void OnJump(float fJumpHeight)
    {
        if (!m_bJumping)
        {
            m_dGroundY = transform.position.y;
        }
        m_bJumping = true;
        m_dVerticalSpeed = Mathf.Sqrt(2f * GRAVITY * fJumpHeight);
    }

    public void OnEndGame()
    {
        m_bEscape = true;
    }

    public void SetTrigger(string parameter)
    {
        if (m_kAnimator != null)
        {
            m_kAnimator.SetTrigger(parameter);
        }
    }
}
