/*
 * Logs clicks for testing: on each left click it raycasts from sheXianCam and logs the hit's name
 * and tag, then logs UIUtilities.IsCursorOnUI.
 */
using UnityEngine;
using UnityEngine.AI;

using UnityEngine.EventSystems;

public class shexianceshi : MonoBehaviour
{

    public Camera sheXianCam;


    void DianjiEvent()
    {

        if (Input.GetMouseButtonDown(0))
        {
            Ray mRay = sheXianCam.ScreenPointToRay(Input.mousePosition);
            RaycastHit mHit = new RaycastHit();

            if (Physics.Raycast(mRay, out mHit))
            {
                Debug.Log("点击的name=" + mHit.transform.name);
                Debug.Log("点击的tag=" + mHit.transform.tag);
            }
        }
    }


    void isUI()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Passing -1 checks the mouse pointer rather than a finger touch.
            Debug.Log("11+" + UIUtilities.IsCursorOnUI(-1));
        }

    }


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        DianjiEvent();

        isUI();
    }
}
