/*
 * Moves the camera between islands and cycles the panorama backdrop. Camera targets live in toPos,
 * which Start sizes to 15 and AddPos fills by adding the camera's current offset from islands[0]
 * to each island's position. MoveTo, DesPos and GetPos all read that array.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class tests : MonoBehaviour
{

    public Transform[] islands;
    public Vector3[] toPos;
    public GameObject Cam;
    public Camera mycam;
    public Button ChangeScene, BackMainIslands;
    public GameObject Bg;
    public Material[] AllQuanJMat;
    public IslandClick[] allLandClicks;
    public GameObject parent;
    int sceneindex = 0;
    void Start()
    {
        toPos = new Vector3[15];
        ini();
        AddPos();

        Debug.Log("unity start----------测试");
    }

    /// <summary>
    /// Zeroes indexCount on every IslandClick except the one at index. An index outside the array
    /// clears all of them.
    /// </summary>
    public  void ClearIndex(int index)
    {
        for (int t = 0; t < allLandClicks.Length; t++)
        {
            if (index != t)
            {
                allLandClicks[t].indexCount = 0;
            }
        }
    }

    void ini()
    {
        BackMainIslands.onClick.AddListener(pBackMainIslands);
        ChangeScene.onClick.AddListener(ChangeScenes);
        allLandClicks = new IslandClick[15];
        allLandClicks = parent.GetComponentsInChildren<IslandClick>();
    }

    void ChangeScenes()
    {
        if (AllQuanJMat.Length > 0)
        {
            sceneindex++;
            // Wraps around, so with three materials the index runs 1, 2, 0, 1.
            sceneindex %= AllQuanJMat.Length;
            Bg.GetComponent<MeshRenderer>().material = AllQuanJMat[sceneindex];
        }
    }

    void pBackMainIslands()
    {
        if (!LookObjHelper.isMove)
        {
            // Input stays locked until the one-second rotation completes. Then it is re-enabled
            // with the main view's angles and field of view.
            LookObjHelper.SetCanDo(false);
            Cam.transform.DORotate(new Vector3(20f, 192f, 0f), 1f, RotateMode.Fast).OnComplete(() => {
                LookObjHelper.SetCanDo(true);
                LookObjHelper.SetGuiWei(192f, 20f, 70);
            });
            mycam.DOFieldOfView(70, 0.7f);
        }
        Cam.transform.DOMove(toPos[0], 2f);
    }

    void AddPos()
    {
        // Example: the camera at (0,10,-20) and islands[0] at the origin give the offset
        // (0,10,-20), so an island at (30,0,0) gets the target (30,10,-20).
        Vector3 offset = Cam.transform.position - islands[0].position;
        for (int t = 0; t < toPos.Length; t++)
        {
            toPos[t] = offset + islands[t].position;
        }
    }

    public Vector3 DesPos(int indexs)
    {
        return toPos[indexs];
    }

    /// <summary>
    /// Glides for three seconds to the stored target; index must be within toPos.
    /// </summary>
    public void MoveTo(int index)
    { 
       Cam.transform.DOMove(toPos[index], 3f);
    }

    public Vector3 GetPos(int index)
    {
        return toPos[index];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
