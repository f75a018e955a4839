/*
 * Reports first-touch UI interaction through log messages. isPointerOverObj calls WhenHandRelease
 * when touch 0 ends; otherwise it calls WhenHandClick if CheckOverSelfUI finds the touch over a
 * selected UI object. A separate check logs when a mouse-down frame has a touch over UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class isUI3 : MonoBehaviour
{

    /// <summary> 碰撞射线检测 </summary>
    private RaycastHit ObjHit;
    /// <summary> 定义一个射线 </summary>
    private Ray CustomRay;


    /// <summary> 判断是否击中UI </summary>
    void isPointerOverObj()
    {

        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
            {
                WhenHandRelease();
                Debug.Log("当点击UI释放了");
            }
            else if (CheckOverSelfUI())
            {
                WhenHandClick();
                Debug.Log("当点击UI的时候");
            }
        };
        // Both conditions must hold: a mouse-down event in a frame that has at least one active
        // touch.
        if (Input.GetMouseButtonDown(0) && Input.touchCount > 0)
        {

            if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {

                Debug.Log("检测点击到当前点击在UI上");
            }
        }
    }



    #region 判断点击到UI上面
    /// <summary> 判断是否击中脚本挂载物体的上层UI  </summary>
    /// <returns></returns>
    private bool CheckOverSelfUI()
    {
        Debug.Log("移动端");

        if (Input.touchCount > 0)
        {
   
            // Returns true only when touch 0 is over UI and the EventSystem's selected object
            // exists and is not tagged CullMasks; a selected object tagged CullMasks returns
            // false.
            if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                Debug.Log("点击到了=" + EventSystem.current.currentSelectedGameObject);

                if (EventSystem.current.currentSelectedGameObject!=null)
                {
                    Debug.Log("点击到了=" + EventSystem.current.currentSelectedGameObject.tag);

                    if (EventSystem.current.currentSelectedGameObject.tag!="CullMasks")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
               
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    #endregion



    void WhenHandClick()
    {
        Debug.Log("手点击到了UI");

    }

    void WhenHandRelease()
    {
        Debug.Log("手松开了UI");
    }
}
