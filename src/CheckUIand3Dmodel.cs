/*
 * Reports, through log output, whether the first touch is over a UI element or has just been
 * lifted. isPointerOverUI branches on the touch phase: an Ended touch logs a release, and any
 * other phase defers to CheckOverSelfUI, which also needs a selected EventSystem object whose tag
 * is not CullMasks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CheckUIand3Dmodel : MonoBehaviour
{
    RaycastHit ObjHit;
    Ray CustomRay;

    public static void isPointerOverUI()
    {
        if (Input.touchCount > 0 )
        {
            
            if (Input.touches[0].phase==TouchPhase.Ended&&Input.touches[0].phase!=TouchPhase.Canceled)
            {
                Debug.Log("当点击UI释放了");
            }
            else
            {
                if (CheckOverSelfUI())
                {
                    Debug.Log("当点击UI的时候");
                }
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            if (Input.touchCount>0)
            {
                if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                }
            }


        }
    }

    /// <summary>
    /// Returns true only when a touch exists, the first touch's finger is over an EventSystem
    /// object, and a currently selected object exists with a tag other than CullMasks; every other
    /// case returns false.
    /// </summary>
    public static bool CheckOverSelfUI()
    {
        if (Input.touchCount>0)
        {
            if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                if (EventSystem.current.currentSelectedGameObject!=null)
                {
                    if (!EventSystem.current.currentSelectedGameObject.tag.Equals("CullMasks"))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return false;
    }


    private void WhenHandClick()
    {
        Debug.Log("手点击到了UI");
    }

    private void WhenHandRelease()
    {
        Debug.Log("手松开了UI");
    }

}
