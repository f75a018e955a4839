using UnityEngine;
using UnityEngine.EventSystems;

public class UIUtilities : MonoBehaviour
{
    /// <summary>
    /// Is the mouse cursor currently over any UI elements?
    /// </summary>
    /// <param name="inputID">Use -1 for MouseInput. Otherwise, use the finger touch ID.</param>
    public static bool IsCursorOnUI(int inputID = -1)
    {
        EventSystem eventSystem = EventSystem.current;
        print("点击的物体是" + eventSystem.gameObject.name);
        print("点击的物体tag是" + eventSystem.gameObject.tag);
        return eventSystem.IsPointerOverGameObject(inputID);
    }
}
