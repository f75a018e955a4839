/*
 * Handles clicks on this object: each accepted click calls myTests.ClearIndex(indexs), and when
 * indexCount reaches 2 it tweens the camera toward toPos[indexs], adding a rotation and
 * field-of-view tween when LookObjHelper.isMove is false.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class IslandClick : MonoBehaviour, IPointerClickHandler
{
    public int indexs;
    public tests myTests;
    /// <summary>
    /// Counts accepted clicks; reset to 0 after reaching 2.
    /// </summary>
    public int indexCount = 0;

    static TweenCallback al;
    // Use this for initialization
    void Start()
    {


    }

    void guiwei()
    {
    }
    void MoveTo()
    {
        if (!LookObjHelper.isMove)
        {
            // Input stays disabled until the one-second rotation completes; SetGuiWei then gets
            // the same angles and field of view.
            LookObjHelper.SetCanDo(false);
            myTests.Cam.transform.DORotate(new Vector3(16, 192), 1).OnComplete(() =>
            {
                LookObjHelper.SetCanDo(true);

                LookObjHelper.SetGuiWei(192, 16, 70);

            });
            myTests.mycam.DOFieldOfView(70, 0.7f);

        }
        // Runs even when the rotation branch is skipped.
        myTests.Cam.transform.DOMove(myTests.toPos[indexs], 2).OnComplete(guiwei);



    }

    void StartNaveMeshAgentMoving()
    {


    }
    public void OnPointerClick(PointerEventData eventData)
    {

        // Events without a pointerEnter object are ignored.
        if (eventData != null && eventData.pointerEnter != null)
        {
            indexCount++;
            myTests.ClearIndex(indexs);
            if (indexCount == 2)
            {
                MoveTo();

                indexCount = 0;
            }
        }
    }



}
