/*
 * Reads the first touch each frame and turns it into a click, a swipe direction or a double tap
 * for GameController. It also forwards the Escape key to a replaceable callback. A touch start
 * reports a Click and opens a Swipe record. Later moves compare its start and end points, and the
 * first time a direction is found it is sent once and the record is dropped, so one touch yields
 * at most one swipe. A touch that ends without a swipe counts as a tap.
 */
using UnityEngine;
using System;
public class InputController : MonoBehaviour {

	private static InputController _instance;

	public SwipeInfo swipe;
	private Swipe currentSwipe;
    /// <summary>
    /// The Escape handler is set in Awake. Others can replace it, and setting it to null makes
    /// Escape do nothing.
    /// </summary>
    public Action m_kActOnEscape;

    /// <summary>
    /// Starting at -float.MaxValue means the first tap can never count as the second tap of a
    /// double tap.
    /// </summary>
    private float lastTapTime = -float.MaxValue;

    void Awake()
    {
        _instance = this;
        // The back key goes to the UI: the top pop-up, else the current page.
        m_kActOnEscape = UIManager.OnEscape;
    }

    public static InputController Instance
    {
        get
        {
            return _instance;
        } 
    }


	void Update () {

		HandleControls();
        HandleExit();

	}

    void HandleExit()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && m_kActOnEscape != null)
        {
            m_kActOnEscape();
        }
    }
	
	public void HandleControls() {
		if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				currentSwipe = new Swipe();
                currentSwipe.start = touch.position;
				currentSwipe.startTime = Time.time;
                // A Click is reported on every touch start, before it is known whether the touch
                // becomes a swipe.
                ISingleton<GameController>.Instance.HandleSwipe(SwipeDir.Click,  Input.mousePosition);
            }
			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
                // currentSwipe is null once a swipe has been sent, so the remaining moves of that
                // touch are ignored.
                if (currentSwipe != null)
                {
                    currentSwipe.endTime = Time.time;
                    currentSwipe.end = touch.position;
                    SwipeDir dir = AnalyzeSwipe(currentSwipe);
                    if (dir != SwipeDir.None)
                    {
                        ISingleton<GameController>.Instance.HandleSwipe(dir, touch.position);
                        currentSwipe = null;
                    }
                }
			}
			// This runs after the block above, so an end frame that has already produced a swipe
			// has a null record and no tap is handled.
			if (touch.phase == TouchPhase.Ended && currentSwipe != null) {
				currentSwipe.endTime = Time.time;
				currentSwipe.end = touch.position;
				SwipeDir dir = AnalyzeSwipe(currentSwipe);
                if (dir == SwipeDir.None)
                {
                    HandleTap();
                }

			}
		}
	}

    bool HandleTap()
    {
        bool isHandled = false;
        // With taps at 1.0 s and 1.2 s and a duration of 0.3 s, 1.2 < 1.3 and a double tap fires.
        // lastTapTime is updated on every tap, so a third quick tap fires again.
        if (Time.time < lastTapTime + swipe.doubleTapDuration)
        {
            ISingleton<GameController>.Instance.HandleDoubleTap();
        }
        lastTapTime = Time.time;


        return isHandled;
    }

    /// <summary>
    /// Keyboard shortcuts for game actions. Arrows and WASD send swipes; the other keys add item
    /// effects, dispatch events, start boss roads, trigger the revive buff or pause the editor.
    /// </summary>
    void HandleDebugControls()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.Revive, null);
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            PropItemEffectManager.AddItemEffect<MagnetItemEffect>(null, 10, 0, null, false);
        }
        if (Input.GetKeyDown(KeyCode.H))
        {
            // The flag is set only while it is off and the exchange index is still within the
            // array of meters.
            if (!CollectExchangeGenerator.ShouldGenerateExchange
                && CollectExchangeGenerator.m_iGenerateExchangeIndex < CollectExchangeGenerator.m_arrRealGenerateMeters.Length)
            {
                CollectExchangeGenerator.ShouldGenerateExchange = true;
            }
            
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            PropItemEffectManager.AddItemEffect<MagicEnergyEffect>(null, 10, 0, null, false);
        }
        if (Input.GetKeyDown(KeyCode.J))
        {
            PropItemEffectManager.AddItemEffect<MagicFlyItemEffect>(null, 10, 0, null, false);
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            EventDispatcher.GameWorld.DispatchEvent("PET_ADD_ENERGY", new object[] { 1000 });
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; i++)
            {
                if (ConfigData.Instance.PropConfigList[i].PropType == PROP_TYPE.MagicGold)
                {
                    PropItemEffectManager.AddItemEffect<MagicGoldEffect>(ConfigData.Instance.PropConfigList[i], 15, 2, null, false);
                    break;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            for (int i = 0; i < ConfigData.Instance.PropConfigList.Count; i++)
            {
                if (ConfigData.Instance.PropConfigList[i].PropType == PROP_TYPE.MagicJump)
                {
                    PropItemEffectManager.AddItemEffect<MagicJumpItemEffect>(ConfigData.Instance.PropConfigList[i], 5, 0, null, false);
                    break;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            Cfg_ItemConfig configReward = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(10123, out configReward))
            {
                EventDispatcher.GameWorld.DispatchEvent("GET_BOX", new object[] { configReward });
            }
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Debug.Break();
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            BossRoadController.TriggerGenerateBossStartRoad();
        }
        if (Input.GetKeyDown(KeyCode.M))
        {
            BossRoadController.TriggerGenerateBossEndRoad();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            ISingleton<GameController>.Instance.HandleSwipe(SwipeDir.Up, Vector3.zero);
        }
        if (Input.GetKeyDown(KeyCode.DownArrow)|| Input.GetKeyDown(KeyCode.S))
        {
            ISingleton<GameController>.Instance.HandleSwipe(SwipeDir.Down, Vector3.zero);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
        {
            ISingleton<GameController>.Instance.HandleSwipe(SwipeDir.Left, Vector3.zero);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
        {
            ISingleton<GameController>.Instance.HandleSwipe(SwipeDir.Right, Vector3.zero);
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            this.TriggerReviveBuff();
        }
    }

    public void TriggerReviveBuff()
    {
        PROP_TYPE propType = PROP_TYPE.MagicFly;   // 短暂的强力无敌
        // The first prop config of type MagicFly is used, and its PropLastTime sets the duration.
        Cfg_PropConfig config = ConfigData.Instance.PropConfigList.Find((cfg) =>
        {
            return cfg.PropType == propType;
        });
        RoadPropItem.OnAddPropItem(config, null, null, config.PropLastTime, UsePropReason.ReviveProp, null);
    }


    /// <summary>
    /// Distance is measured in world units by projecting both screen points to depth 2 in front of
    /// the main camera, so distanceMin is not in pixels. The direction comes from the screen-space
    /// vector: the axis with the largest positive dot product wins, and on a tie the one checked
    /// first stays. For example, (30, -50) gives Down, because its dot with down is 50 and its dot
    /// with right is 30.
    /// </summary>
    SwipeDir AnalyzeSwipe(Swipe swipe)
	{
		Camera mCamera = SingletonOnAwake<CameraController>.Instance.mCamera;
		if (mCamera != null && mCamera.enabled)
		{
			Vector3 p1 = Camera.main.ScreenToWorldPoint(new Vector3(swipe.start.x, swipe.start.y, 2f));
			Vector3 p2 = Camera.main.ScreenToWorldPoint(new Vector3(swipe.end.x, swipe.end.y, 2f));
			float dist = Vector3.Distance(p2, p1);
			if (dist < this.swipe.distanceMin)
			{
				return SwipeDir.None;
			}
			Vector3 swipeVector = swipe.end - swipe.start;
			SwipeDir result = SwipeDir.None;
			float topSim = 0;
			float sim = Vector3.Dot (swipeVector, Vector3.up);
			if (sim > topSim) {
				topSim = sim;
				result = SwipeDir.Up;
			}
            sim = Vector3.Dot(swipeVector, Vector3.down);
			if (sim > topSim) {
				topSim = sim;
				result = SwipeDir.Down;
			}
            sim = Vector3.Dot(swipeVector, Vector3.left);
			if (sim > topSim) {
				topSim = sim;
				result = SwipeDir.Left;
			}
            sim = Vector3.Dot(swipeVector, Vector3.right);
			if (sim > topSim) {
				topSim = sim;
				result = SwipeDir.Right;
			}
			
			return result;
		}else return SwipeDir.None;
		
	}

}

public class Swipe
{
	public Vector3 start;
	public Vector3 end;
	public float startTime;
	public float endTime;

	public Swipe(){}
}
[System.Serializable]
public class SwipeInfo
{
    /// <summary>
    /// Minimum projected distance, in world units, for a drag to count as a swipe.
    /// </summary>
    public float distanceMin = 0.1f;
    /// <summary>
    /// Longest gap in seconds between two taps that still counts as a double tap.
    /// </summary>
    public float doubleTapDuration = 0.3f;

}
