/*
 * Turns one-finger swipes, two-finger pinches and held keys into pan, tilt and zoom steps on a rig
 * of nested transforms and a camera. BaseFingerHelper only sorts each frame's input and calls one
 * of seven actions passed in by the caller. LookObjHelper supplies those actions and checks each
 * step against limits set in the inspector. Static flags raised by other code through the static
 * setters are acted on once, in the next Update. During a glide, input handling is switched off
 * and turned back on when the DOTween rotation completes.
 */
using DG.Tweening;
using System;
using UnityEngine;

/// <summary>
/// A subclass calls FingerDo once per frame with its own actions.
/// </summary>
public class BaseFingerHelper : MonoBehaviour
{
    private bool m_CtrlShowDebug = false;

    public bool m_DoOnce;

    /// <summary>
    /// After Init, x and y hold yaw and pitch; after a swipe frame, they hold that frame's axis
    /// deltas.
    /// </summary>
    private float x;

    private float y;

    /// <summary>
    /// Finger positions from the previous pinch frame. They start at zero, so the first pinch
    /// compares against a distance of 0 and reads as a spread.
    /// </summary>
    private Vector2 oldPosition1;

    private Vector2 oldPosition2;

    public virtual void Init()
    {
        Vector3 eulerAngles = base.transform.eulerAngles;
        this.x = eulerAngles.y;
        this.y = eulerAngles.x;
        this.m_DoOnce = false;
    }

    /// <summary>
    /// Runs the action only until m_DoOnce is cleared again, which happens in Init or when a single
    /// touch ends.
    /// </summary>
    public virtual void DoOnce(Action m_Do)
    {
        if (!this.m_DoOnce)
        {
            m_Do();
            this.m_DoOnce = true;
        }
    }

    /// <summary>
    /// The single-touch, pinch and key branches are independent, so one frame can fire more than
    /// one action. m_End runs when a lone touch lifts or while Z is held.
    /// </summary>
    public virtual void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // The swipe direction comes from the Mouse X and Mouse Y axes, not from the
                // touch's own delta.
                this.x = Input.GetAxis("Mouse X");
                this.y = Input.GetAxis("Mouse Y");
                // A null result (no motion, or an exact diagonal) matches no case, so nothing
                // fires.
                switch (this.SlideCharge(this.x, this.y))
                {
                    case "left":
                        m_Left();
                        break;
                    case "right":
                        m_Right();
                        break;
                    case "up":
                        m_Up();
                        break;
                    case "down":
                        m_Down();
                        break;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                this.m_DoOnce = false;
                m_End();
            }
        }
        // A pinch frame counts when either of the first two touches moved; any further touches are
        // ignored.
        if (Input.touchCount > 1 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved))
        {
            Vector2 newPosition1 = Input.GetTouch(0).position;
            Vector2 newPosition2 = Input.GetTouch(1).position;
            // -1 means the fingers closed (m_Mix), 1 means they spread (m_Max), and 0 fires
            // nothing.
            if (this.isEnlarge(this.oldPosition1, this.oldPosition2, newPosition1, newPosition2) == -1)
            {
                m_Mix();
            }
            else if (this.isEnlarge(this.oldPosition1, this.oldPosition2, newPosition1, newPosition2) == 1)
            {
                m_Max();
            }
            // Stored after the comparison so the next frame measures the change since this one.
            this.oldPosition1 = newPosition1;
            this.oldPosition2 = newPosition2;
        }
        // The keys form an else-if chain, so only the first held key in W, S, A, D, Q, E, Z order
        // acts, and it repeats every frame while held.
        if (Input.GetKey(KeyCode.W))
        {
            if(this.m_CtrlShowDebug)
                Debug.Log("手指控制按下W键");
            m_Up();
        }
        else if (Input.GetKey(KeyCode.S))
        {
            if (this.m_CtrlShowDebug)
                Debug.Log("手指控制按下S键");
            m_Down();
        }
        else if (Input.GetKey(KeyCode.A))
        {
            if (this.m_CtrlShowDebug)
                Debug.Log("手指控制按下A键");
            m_Left();
        }
        else if (Input.GetKey(KeyCode.D))
        {
            if (this.m_CtrlShowDebug)
                Debug.Log("手指控制按下D键");
            m_Right();
        }
        else if (Input.GetKey(KeyCode.Q))
        {
            if (this.m_CtrlShowDebug)
                Debug.Log("手指控制按下Q键");
            m_Mix();
        }
        else if (Input.GetKey(KeyCode.E))
        {
            if (this.m_CtrlShowDebug)
                Debug.Log("手指控制按下E键");
            m_Max();
        }
        else if (Input.GetKey(KeyCode.Z))
        {
            if (this.m_CtrlShowDebug)
                Debug.Log("手指控制按下Z键");
            m_End();
        }
    }

    /// <summary>
    /// Compares squared distances, which rank the same as real distances without a square root.
    /// Example: old points (0,0) and (3,4) give 25; new points (0,0) and (6,8) give 100, so it
    /// returns 1.
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float oldDistance = (oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y);
        float newDistance = (nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y);
        if (oldDistance < newDistance)
        {
            return 1;
        }
        else if (oldDistance > newDistance)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Picks the larger axis. Example: x=-0.5, y=0.2 gives "left"; x=0.3, y=0.3 is a tie and gives
    /// null.
    /// </summary>
    private string SlideCharge(float x, float y)
    {
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x < 0f)
            {
                return "left";
            }
            else if (x > 0f)
            {
                return "right";
            }
            else
            {
                return null;
            }
        }
        else if (Mathf.Abs(x) < Mathf.Abs(y))
        {
            if (y < 0f)
            {
                return "down";
            }
            else if (y > 0f)
            {
                return "up";
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }
}

/// <summary>
/// Expects a child CameraCtr(UPDown) that holds Main Camera. Its static fields are shared, so the
/// static setters steer whichever instance is updating.
/// </summary>
public class LookObjHelper : BaseFingerHelper
{
    /// <summary>
    /// The yaw in euler angles; the left and right steps move the local x offset alone.
    /// </summary>
    public static float m_LeftRightTemp = 0f;

    public static float m_UpDownTemp = 0f;

    public GameObject m_LeftRight;

    public GameObject m_UpDown;

    public GameObject m_Camera;

    private static bool m_CtrlCameraGuiWei = false;

    private static bool m_CtrlCanDo = true;

    /// <summary>
    /// Home view: [0] yaw, [1] pitch, [2] field of view.
    /// </summary>
    private static float[] m_GuiWei = new float[3];

    private static bool m_CanGuiWei = false;

    public static bool isMove;

    /// <summary>
    /// Step size per frame for pitch and field of view. Left and right steps scale it by
    /// moveBounds, so m_FuDu 2 with moveBounds 0.1 moves 0.2 per frame.
    /// </summary>
    public float m_FuDu;

    /// <summary>
    /// The pitch limits (m_MaxUp, m_MixDown) and the field-of-view limits (m_MaxYuan, m_Mixjin) are
    /// checked before a step, so a value can overshoot by one step. Example: with m_MaxUp 30, a
    /// value of 29.5 and a step of 1, the result is 30.5.
    /// </summary>
    public float m_MaxUp;

    public float m_MixDown;

    public float m_MaxYuan;

    public float m_Mixjin;

    public static float m_GuiWeiTime = 0f;

    private static bool KeYiXuan;

    public float moveBounds = 0.1f;

    /// <summary>
    /// Bounds on m_LeftRight's world x position, not its local position.
    /// </summary>
    public float leftBound;

    public float rightBound;

    private float babaPos = 0.46f;

    private static Action m_Callback;

    /// <summary>
    /// Captures the starting yaw, pitch and field of view as the home view, then applies it. Throws
    /// if the child path is missing.
    /// </summary>
    private void Start()
    {
        m_GuiWei[0] = base.transform.localEulerAngles.y;
        m_GuiWei[1] = base.transform.localEulerAngles.x;
        m_GuiWei[2] = base.transform.Find("CameraCtr(UPDown)").transform.Find("Main Camera").GetComponent<Camera>().fieldOfView;
        ReshGuiWei();
    }

    /// <summary>
    /// Each one-shot flag is cleared before its work runs, so each request is served once.
    /// </summary>
    private void Update()
    {
        if (m_CanGuiWei)
        {
            m_CanGuiWei = false;
            ReshGuiWei();
        }
        if (m_CtrlCameraGuiWei)
        {
            m_CtrlCameraGuiWei = false;
            // Sets a fixed field of view of 18 after SetIndex.
            m_Camera.gameObject.GetComponent<Camera>().fieldOfView = 18f;
        }
        if (m_CtrlCanDo)
        {
            MyFingerDo();
        }
        if (KeYiXuan)
        {
            KeYiXuan = false;
            // The arguments reorder m_GuiWei into pitch, yaw, field of view to match domove.
            domove(m_GuiWei[1], m_GuiWei[0], m_GuiWei[2], m_GuiWeiTime);
        }
        if (islrguiwei)
        {
            islrguiwei = false;
            // Recentres the horizontal offset without changing the rotation.
            m_LeftRight.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Snaps the rig and camera to the home view and zeroes the local offset, so later steps start
    /// from the home values.
    /// </summary>
    private void ReshGuiWei()
    {
        m_LeftRightTemp = m_GuiWei[0];
        m_UpDownTemp = m_GuiWei[1];
        m_Camera.gameObject.GetComponent<Camera>().fieldOfView = m_GuiWei[2];
        m_LeftRight.transform.localEulerAngles = new Vector3(m_UpDownTemp, m_LeftRightTemp, 0f);
        m_LeftRight.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// Stores a home view as yaw, pitch, field of view and queues a snap for the next Update.
    /// isMove stays true until a tilt or zoom step clears it.
    /// </summary>
    public static void SetGuiWei(float yaw, float pitch, float fieldOfView)
    {
        m_GuiWei[0] = yaw;
        m_GuiWei[1] = pitch;
        m_GuiWei[2] = fieldOfView;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        LookObjHelper.CameraHoming();
        LookObjHelper.isMove = true;
    }

    /// <summary>
    /// The first argument is pitch and the second is yaw, the reverse of SetGuiWei. Input stops at
    /// once and resumes in lookOK after time seconds.
    /// </summary>
    public static void SetGuiWeiRotate(float pitch, float yaw, float fieldOfView, float time)
    {
        m_GuiWei[0] = yaw;
        m_GuiWei[1] = pitch;
        m_GuiWei[2] = fieldOfView;
        LookObjHelper.m_GuiWeiTime = time;
        Debug.Log(string.Format("{0}--{1}--{2}--{3}", "设置值", m_GuiWei[0], m_GuiWei[1], m_GuiWei[2]));
        KeYiXuan = true;
        LookObjHelper.SetCanDo(false);
    }

    private void domove(float pitch, float yaw, float fieldOfView, float time)
    {
        // RotateMode.Fast turns the shorter way. Only the rotation tween carries the completion
        // callback; both tweens use the same duration.
        m_LeftRight.transform.DORotate(new Vector3(pitch, yaw, 0f), time, RotateMode.Fast).OnComplete(lookOK);
        m_Camera.GetComponent<Camera>().DOFieldOfView(fieldOfView, time);
    }

    private void lookOK()
    {
        // Snaps to the exact stored values, so the running values match where the tween ended.
        ReshGuiWei();
        LookObjHelper.SetCanDo(true);
    }

    public static void CameraHoming()
    {
        LookObjHelper.m_CanGuiWei = true;
    }

    /// <summary>
    /// Delegates are passed in FingerDo's order: left, right, up, down, max, mix, end.
    /// </summary>
    private void MyFingerDo()
    {
        base.FingerDo(delegate
        {
            if (m_LeftRight.transform.position.x < rightBound)
            {
                m_LeftRight.transform.localPosition = new Vector3(m_LeftRight.transform.localPosition.x + m_FuDu* moveBounds, 0f,0);
            }
        }, delegate
        {
            if (m_LeftRight.transform.position.x > leftBound)
            {
                m_LeftRight.transform.localPosition = new Vector3(m_LeftRight.transform.localPosition.x - m_FuDu* moveBounds, 0f, 0);
            }
        }, delegate
        {
            if (LookObjHelper.m_UpDownTemp >= this.m_MixDown)
            {
                LookObjHelper.m_UpDownTemp -= m_FuDu;
                LookObjHelper.isMove = false;
            }
            this.m_LeftRight.transform.localEulerAngles = new Vector3(LookObjHelper.m_UpDownTemp, LookObjHelper.m_LeftRightTemp, 0f);
        }, delegate
        {
            if (LookObjHelper.m_UpDownTemp <= this.m_MaxUp)
            {
                LookObjHelper.m_UpDownTemp += m_FuDu;
                LookObjHelper.isMove = false;
            }
            this.m_LeftRight.transform.localEulerAngles = new Vector3(LookObjHelper.m_UpDownTemp, LookObjHelper.m_LeftRightTemp, 0f);
        }, delegate
        {
            // A spread or E lowers the field of view toward m_Mixjin; a closing pinch or Q raises
            // it toward m_MaxYuan.
            if (this.m_Camera.gameObject.GetComponent<Camera>().fieldOfView >= this.m_Mixjin)
            {
                this.m_Camera.gameObject.GetComponent<Camera>().fieldOfView -= m_FuDu;
                LookObjHelper.isMove = false;
            }
        }, delegate
        {
            if (this.m_Camera.gameObject.GetComponent<Camera>().fieldOfView <= this.m_MaxYuan)
            {
                this.m_Camera.gameObject.GetComponent<Camera>().fieldOfView += m_FuDu;
                LookObjHelper.isMove = false;
            }
        }, delegate ()
        {
        });
    }

    /// <summary>
    /// Forwards unchanged to the base implementation.
    /// </summary>
    public override void FingerDo(Action m_Left, Action m_Right, Action m_Up, Action m_Down, Action m_Max, Action m_Mix, Action m_End)
    {
        base.FingerDo(m_Left, m_Right, m_Up, m_Down, m_Max, m_Mix, m_End);
    }

    /// <summary>
    /// Gates all input handling in Update. A glide clears it and lookOK sets it again.
    /// </summary>
    public static void SetCanDo(bool n_IsDo)
    {
        m_CtrlCanDo = n_IsDo;
    }

    /// <summary>
    /// Copies world yaw and pitch from two objects into the running values and queues the
    /// field-of-view change. The rig itself only moves on a later tilt step.
    /// </summary>
    public static void SetIndex(GameObject yawObj, GameObject pitchObj)
    {
        m_LeftRightTemp = yawObj.transform.eulerAngles.y;
        m_UpDownTemp = pitchObj.transform.eulerAngles.x;
        m_CtrlCameraGuiWei = true;
    }

    /// <summary>
    /// Reopens the static input gate, so a glide cut short cannot leave input off for the next
    /// instance.
    /// </summary>
    private void OnDestroy()
    {
        LookObjHelper.m_CtrlCanDo = true;
    }
    /// <summary>
    /// Queues the horizontal recentre that Update performs.
    /// </summary>
    internal static void mlefrightguiwei()
    {
        islrguiwei = true;
    }

    private static bool islrguiwei = false;
}
