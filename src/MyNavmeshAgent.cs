/*
 * Moves a NavMesh character either to a clicked ground point or to one of fifteen indexed
 * destinations, and plays door animations, click markers and island labels around those moves.
 * SeekRoad and SeekPaths set the agent's destination and switch to the walk animation. Each frame,
 * Update calls DianjiEvent, which turns left clicks on objects tagged paths into walks and checks
 * for arrival. On arrival, OnDestenation plays idle and opens the door picked by stateID, then
 * clears it. stateID is shared state: 0 means a plain ground walk, and 1..15 means door stateID-1.
 * ReSetNameNew fills the parallel allText and allClick slots from GlobalData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using DG.Tweening;

public class MyNavmeshAgent : MonoBehaviour
{
    /// <summary>
    /// Hidden by OpenDoorh only when index 0 is opened.
    /// </summary>
    public GameObject HintWenZi;
    public NavMeshAgent agent;
    public Animator MaliaoAni;

    /// <summary>
    /// Target for the arrival check in DianjiEvent; starts at the origin in ini and is overwritten
    /// by SeekPaths and by ground clicks.
    /// </summary>
    Vector3 ToPos;

    public bool IsUI;
    public Camera sheXianCam;
    public GameObject list;
    /// <summary>
    /// Walk targets for SeekRoad, indexed like door, so index i pairs with stateID i+1.
    /// </summary>
    public Transform[] allDespos;

    /// <summary>
    /// Alternate walk targets used by SeekRoadNearDoor, with the same indexing as allDespos.
    /// </summary>
    public Transform[] allDesposTwo;

	//  输出显示的文字
	public Text[] allText;

    /// <summary>
    /// Parallel to allText: slot i's label and SeekID are set together by the renaming methods.
    /// </summary>
    public ClickYuanDianEvs[] allClick;

      // k反光
    public GameObject[] TeXiao2;

    /// <summary>
    /// CloseAllAni and CloseAni loop over indices 0 to 14, so this array needs at least fifteen
    /// entries.
    /// </summary>
    public Animator[] door;

    /// <summary>
    /// Set by SeekRoad and OpenDoorh, read by OpenDoor, and reset to 0 by ground clicks and after
    /// arrival.
    /// </summary>
    public int stateID;

    //判断是否到目的地要idle的bool值
    bool canIdle;

    /// <summary>
    /// World hit point of the last ground click, where the dark marker is placed.
    /// </summary>
    Vector3 WorldClickPosition;

    /// <summary>
    /// The same click converted to screen space, used to place the UI ring Image.
    /// </summary>
    Vector3 puMuPositionOnClick;

    /// <summary>
    /// Marker set 1; DoEffectOnClickGound alternates between this set and set 2 according to
    /// clickCount parity.
    /// </summary>
    public GameObject heidianpos;
    public MeshRenderer heidianAni;

    public Image guangQuan;

    public GameObject heidianpos2;
    public MeshRenderer heidianAni2;

    public Image guangQuan2;

    /// <summary>
    /// Even values select marker set 1 and odd values set 2; the count increases by one on each
    /// ground click.
    /// </summary>
    int clickCount;

    #region 输出云朵的课程名称
    /// <summary>
    /// Copies names into the labels by position, so AllCloudName needs at least allText.Length
    /// entries.
    /// </summary>
    public void GetAllName()
    {
        for (int i = 0; i < allText.Length; i++)
        {
			allText[i].text = GlobalData.AllCloudName[i];
			print("text" + allText[i].text+ "课程名称是+" + GlobalData.AllCloudName[i]);
		}
    }
	#endregion


    #region 找到对应云朵的索引
	/// <summary>
	/// 找到对应云朵的索引
	/// </summary>
	/// <returns>The index.</returns>
	public int  GetIndex(string cloudName)
	{
		// IndexOf returns -1 for a missing name, and that case falls back to 0, so an unknown name
		// resolves to the first cloud.
		var index = GlobalData.AllCloudName.IndexOf(cloudName);
		if (index != -1)
		{
			return index;
		}
		return 0;
	}
	#endregion


	#region  通过云朵名称寻找云朵
	/// <summary>
	/// 通过云朵名称寻找云朵
	/// </summary>
	public void SeekRoadByCloudName(string name)
	{
		// Because GetIndex falls back to 0, an unknown name sends the character to destination 0.
		var index = GetIndex(name);
		SeekRoad(index);
	}

	#endregion


	#region 返回数据的更改名称
	/// <summary>
	/// 返回数据的更改名称
	/// </summary>
	/// <param name="name">Name.</param>
    public void ReSetName(List<string> name) {
      // Labels past name.Count keep their old text. Each filled slot takes the ID at the same
      // position in AllCloudID, without a lookup by name.
      for (int i = 0; i < allText.Length; i++)
      {
			if (i < name.Count)
			{
		// Trim strips surrounding whitespace from each incoming name.
		allText[i].text = name[i].Trim();

		allClick[i].SeekID = GlobalData.AllCloudID[i];

			}
      }

    }

	#endregion


	#region 重新云朵命名
	/// <summary>
	/// 重新云朵命名
	/// </summary>
	public void ReSetNameNew(List<string> name)
	{
		//重置数目
		GlobalData.ClassOne = 0;
		// The per-category counters are cleared first, so any category missing from
		// ClassTypeIntData reports 0 in the summary log.
		GlobalData.ClassTwo = 0;
		GlobalData.ClassThree = 0;
		GlobalData.ClassFour = 0;
		GlobalData.ClassFive = 0;
		GlobalData.ClassSix = 0;
		//主行知岛
		if (GlobalData.ClassTypeIntData.ContainsKey(0))
		{
			// Slot layout: keys 0 to 3 fill slots 0 to 3, key 4 fills slots 4 to 9 from RenName,
			// key 5 fills slot 10, and key 6 fills slots 11 to 14 from ChanName.
			allText[0].text = GlobalData.ClassTypeIntData[0];
			// The ID is found by name: the name's position in AllCloudName indexes AllCloudID, so
			// both lists must stay aligned, and an unknown name gets AllCloudID[0].
			allClick[0].SeekID = GlobalData.AllCloudID[GetIndex(GlobalData.ClassTypeIntData[0])];
			GlobalData.ClassOne = 1;

		}
		else
		{
			// Only slot 0 has a fallback, a fixed default label plus the first cloud ID; the other
			// slots keep their previous values when their key is absent.
			allText[0].text = "管理学";
			allClick[0].SeekID = GlobalData.AllCloudID[0];
		}
		Debug.Log("主岛的名字是="+ allText[0].text + "--课程ID是=" + allClick[0].SeekID);


		//供岛
		if (GlobalData.ClassTypeIntData.ContainsKey(1))
		{
			allText[1].text = GlobalData.ClassTypeIntData[1];
			allClick[1].SeekID = GlobalData.AllCloudID[GetIndex(GlobalData.ClassTypeIntData[1])];
			GlobalData.ClassTwo = 1;
			Debug.Log("供岛的名字是=" + allText[1].text + "--课程ID是=" + allClick[1].SeekID);
		}



		//略岛
		if (GlobalData.ClassTypeIntData.ContainsKey(2))
		{
			allText[2].text = GlobalData.ClassTypeIntData[2];
			allClick[2].SeekID = GlobalData.AllCloudID[GetIndex(GlobalData.ClassTypeIntData[2])];
			GlobalData.ClassThree = 1;
			Debug.Log("略岛的名字是=" + allText[2].text + "--课程ID是=" + allClick[2].SeekID);
		}


		//财岛
		if (GlobalData.ClassTypeIntData.ContainsKey(3))
		{
			allText[3].text = GlobalData.ClassTypeIntData[3];
			allClick[3].SeekID = GlobalData.AllCloudID[GetIndex(GlobalData.ClassTypeIntData[3])];
			GlobalData.ClassFour = 1;
			Debug.Log("财岛的名字是=" + allText[3].text + "--课程ID是=" + allClick[3].SeekID);
		}



		//人岛
		if (GlobalData.ClassTypeIntData.ContainsKey(4))
		{

			// ClassFive records the count before clamping; with 8 names, ClassFive is 8 and the
			// loop fills slots 4 to 9 with names 0 to 5.
			var index = GlobalData.RenName.Count;
			GlobalData.ClassFive = index;
            if (index > 6) {
                index = 6;
            }
			for (int i = 4; i < 4 + index; i++)
			{
				allText[i].text = GlobalData.RenName[i-4];
                allClick[i].SeekID = GlobalData.AllCloudID[GetIndex(GlobalData.RenName[i - 4])];
				Debug.Log("人岛的名字是=" + allText[i].text + "--课程ID=" + allClick[i].SeekID);
			}
		}



		//销岛
		if (GlobalData.ClassTypeIntData.ContainsKey(5))
		{
			// Key 5 has a single slot, 10, which sits between the two ranged groups.
			allText[10].text = GlobalData.ClassTypeIntData[5];
			GlobalData.ClassSix = 1;
            allClick[10].SeekID = GlobalData.AllCloudID[GetIndex(GlobalData.ClassTypeIntData[5])];
            Debug.Log("销岛的名字是=" + allText[10].text + "--课程ID=" + allClick[10].SeekID);
		}


		//产岛
		if (GlobalData.ClassTypeIntData.ContainsKey(6))
		{

			// Clamped to 4 so slot 14 is the last one; with 2 names, slots 11 and 12 are filled
			// and 13 and 14 are left untouched.
			var index = GlobalData.ChanName.Count;

			if (index > 4)
			{
				index = 4;
			}
			for (int i = 11; i < 11 + index; i++)
			{
                allClick [i].SeekID = GlobalData.AllCloudID [GetIndex (GlobalData.ChanName [i - 11])];
				allText[i].text = GlobalData.ChanName[i-11];
				Debug.Log("产岛的名字是=" + allText[i].text + "--课程ID=" + allClick[i].SeekID);
			}
		}

		// Key 999 runs after all the branches above and overwrites their labels with AllCloudName
		// by position through ReSetName.
		if (GlobalData.ClassTypeIntData.ContainsKey(999))
		{
			ReSetName(GlobalData.AllCloudName);
			Debug.Log("无参数，自动命名");
		}
        else
        {
            Debug.Log("接受到的岛屿依次数量为+"+ GlobalData.ClassOne+"--"+ GlobalData.ClassTwo+"--"+ GlobalData.ClassThree+"--"+ GlobalData.ClassFour+"--"+ GlobalData.ClassFive+"--"+ GlobalData.ClassSix+"--"+ GlobalData.ChanName.Count);
        }
	}


	#endregion



	#region 重置云朵名称
	/// <summary>
	/// 重置云朵名称
	/// </summary>
    public void ResetAllCloudIslandName()
	{
		// Rebuilds every island label and SeekID from the category data currently held in
		// GlobalData.
		ReSetNameNew(GlobalData.AllCloudName);
	}
	#endregion


	/// <summary>
	/// 去寻找路径
	/// </summary>
	/// <param name="index">Index.</param>
	public void SeekRoad(int index)
    {
        // The chosen door is closed first and reopens in OnDestenation on arrival, because stateID
        // is set below.
        door[index].Play("close");

        // SeekPaths arms canIdle, so arrival triggers OnDestenation once.
        SeekPaths(allDespos[index].position);

        closeList();

        #region Recode

        // Maps index 0..14 to stateID 1..15 (index 3 gives stateID 4); any other index leaves
        // stateID unchanged.
        if (index == 0)
        {
            stateID = 1;
        }
        else if (index == 1)
        {
            stateID = 2;
        }
        else if (index == 2)
        {
            stateID = 3;
        }
        else if (index == 3)
        {
            stateID = 4;
        }
        else if (index == 4)
        {
            stateID = 5;
        }
        else if (index == 5)
        {
            stateID = 6;
        }
        else if (index == 6)
        {
            stateID = 7;
        }
        else if (index == 7)
        {
            stateID = 8;
        }
        else if (index == 8)
        {
            stateID = 9;
        }
        else if (index == 9)
        {
            stateID = 10;
        }
        else if (index == 10)
        {
            stateID = 11;
        }
        else if (index == 11)
        {
            stateID = 12;
        }
        else if (index == 12)
        {
            stateID = 13;
        }
        else if (index == 13)
        {
            stateID = 14;
        }
        else if (index == 14)
        {
            stateID = 15;
        }
        #endregion

        LookObjHelper.mlefrightguiwei();

    }


    /// <summary>
    /// Opens door[index] and plays start on the Animator of TeXiao2[index]'s grandparent; an
    /// unassigned door entry skips both.
    /// </summary>
    void doorOpen(int index)
    {
        if (door[index])
        {
            door[index].Play("openDoor");
            TeXiao2[index].transform.parent.parent.GetComponent<Animator>().Play("start");
        }
    }

    void doorClose(int index)
    {
        if (door[index])
        {
            door[index].Play("close");
        }
    }

    void closeList()
    {
        list.SetActive(false);
    }



    /// <summary>
    /// Walks to the alternate point, closes every door except index, and hides that index's effect;
    /// stateID is not changed here.
    /// </summary>
    public void SeekRoadNearDoor(int index,string SeekID)
    {
        SeekPaths(allDesposTwo[index].position);
        CloseAni(index);

        TeXiao2[index].transform.parent.parent.GetComponent<Animator>().Play("despear");

        // Cancels a send still pending from an earlier call, so rapid repeated calls send only the
        // last SeekID.
        StopAllCoroutines();
        StartCoroutine(waitForSendMessage(SeekID));
    }

    /// <summary>
    /// Opens a door at once without walking, using the same 0..14 to 1..15 stateID mapping as
    /// SeekRoad.
    /// </summary>
    public void OpenDoorh(int index)
    {
        #region Recode

        if (index == 0)
        {
            stateID = 1;
        }
        else if (index == 1)
        {
            stateID = 2;
        }
        else if (index == 2)
        {
            stateID = 3;
        }
        else if (index == 3)
        {
            stateID = 4;
        }
        else if (index == 4)
        {
            stateID = 5;
        }
        else if (index == 5)
        {
            stateID = 6;
        }
        else if (index == 6)
        {
            stateID = 7;
        }
        else if (index == 7)
        {
            stateID = 8;
        }
        else if (index == 8)
        {
            stateID = 9;
        }
        else if (index == 9)
        {
            stateID = 10;
        }
        else if (index == 10)
        {
            stateID = 11;
        }
        else if (index == 11)
        {
            stateID = 12;
        }
        else if (index == 12)
        {
            stateID = 13;
        }
        else if (index == 13)
        {
            stateID = 14;
        }
        else if (index == 14)
        {
            stateID = 15;
        }
        #endregion

		LookObjHelper.SetGuiWeiRotate(0f, 0f, 60f, 2f);
        if(index==0)
        {
            HintWenZi.SetActive(false);
        }
        // OpenDoor reads the stateID just assigned; an index outside 0..14 leaves the previous
        // stateID in effect.
        OpenDoor();
    }


    /// <summary>
    /// Waits one frame before passing SeekID to the platform send.
    /// </summary>
    IEnumerator waitForSendMessage(string SeekID)
    {
        yield return null;
        SendAndGetMessage.AndroidAndIosSendMeseage(SeekID);
    }
    //关闭所有门的动画
    public void CloseAllAni()
    {
        // Closes every door; the fixed 15 matches the fifteen label and destination slots.
        for (int i = 0; i < 15; i++)
        {
            door[i].Play("close");

        }
    }
    //关闭点击index之外的门动画
    public void CloseAni(int index)
    {
        for (int i = 0; i < 15; i++)
        {
            if (index != i)
            {
				door[i].Play("close");
            }
        }
    }



    /// <summary>
    /// Reverses the stateID mapping: stateID n in 1..15 opens door n-1, while 0 or any other value
    /// opens nothing, which is how plain ground walks end.
    /// </summary>
    void OpenDoor()
    {
        if(stateID==1)
        {
            doorOpen(0);
        }
        else if(stateID==2)
        {
            doorOpen(1);
        }
        else if (stateID == 3)
        {
            doorOpen(2);
        }
        else if (stateID == 4)
        {
            doorOpen(3);
        }
        else if (stateID == 5)
        {
            doorOpen(4);
        }
        else if (stateID == 6)
        {
            doorOpen(5);
        }
        else if (stateID == 7)
        {
            doorOpen(6);
        }
        else if (stateID == 8)
        {
            doorOpen(7);
        }
        else if (stateID == 9)
        {
            doorOpen(8);
        }
        else if (stateID == 10)
        {
            doorOpen(9);
        }
        else if (stateID == 11)
        {
            doorOpen(10);
        }
        else if (stateID == 12)
        {
            doorOpen(11);
        }
        else if (stateID == 13)
        {
            doorOpen(12);
        }
        else if (stateID == 14)
        {
            doorOpen(13);
        }
        else if (stateID == 15)
        {
            doorOpen(14);
        }
    }




    void Start()
    {
        // ini also calls SendAndGetMessage.Instance.Init, which looks up the AiDa object and sends
        // the startup message.
        ini();
        idleAction();

        // Halves the character Animator's playback speed for all of its states.
        MaliaoAni.speed = 0.5f;
    }

	#region Ini

	void ini(){
		// The target starts at the origin; canIdle is still false, so no arrival fires before the
		// first move.
		ToPos = new Vector3(0f,0f,0f);
		SendAndGetMessage.Instance.Init();
	}



	#endregion	

    /// <summary>
    /// Polls clicks and arrival each frame; the Z key opens door 0 directly, bypassing stateID.
    /// </summary>
    void Update()
    {
         DianjiEvent();

        if (Input.GetKeyDown(KeyCode.Z))
        {
            door[0].Play("openDoor");
 
        }
    }






    void MoveTest()
    {
       //设置人物前进的一套动画
            MaliaoAni.Play("walk");

    }

    void IdleTest()
    {
       // 设置人物站立的动画
        idleAction();

    }

    void idleAction()
    {
       //设置人物站立的动画
        MaliaoAni.Play("nomove");

    }


    /// <summary>
    /// The first click (count 0) uses set 1 and the second uses set 2. Each branch resets its set,
    /// puts the dark marker at the world point and the ring at the screen point, then tweens
    /// colour, scale and fade with DOTween.
    /// </summary>
    void DoEffectOnClickGound()
    {
        if(clickCount%2==0)
        {
			ClickPathsIni1();
            heidianpos.transform.position = WorldClickPosition;
            guangQuan.transform.position = puMuPositionOnClick;
            heidianAni.material.DOColor(Color.black, 0.4f);
            heidianAni.transform.DOScale(new Vector3(2f, 1f, 1f), 0.4f);
            guangQuan.DOFade(0f, 1f).OnComplete(guangQuanEffectComplete);
            // After 0.3 s, the scale tween's completion runs ClickPathsOver, which resets and
            // hides both sets; the 1 s fade's completion later runs guangQuanEffectComplete again.
            guangQuan.transform.DOScale(new Vector3(2f, 2f, 2f), 0.3f).OnComplete(ClickPathsOver);
        }
        else
        {
			ClickPathsIni2();
            heidianpos2.transform.position = WorldClickPosition;
            guangQuan2.transform.position = puMuPositionOnClick;
            heidianAni2.material.DOColor(Color.black, 0.3f);
            heidianAni2.transform.DOScale(new Vector3(2f, 1f, 1f), 0.3f);
            guangQuan2.DOFade(0f, 1f).OnComplete(guangQuanEffectComplete);
            guangQuan2.transform.DOScale(new Vector3(2f, 2f, 2f), 0.3f).OnComplete(ClickPathsOver);
        }
        clickCount++;

    }
	#region 路径点击特效

	/// <summary>
	/// Shows set 1 and restores white colour and unit scale, so each tween starts from the same
	/// state.
	/// </summary>
	void ClickPathsIni1()
	{
		heidianpos.gameObject.SetActive(true);
		guangQuan.gameObject.SetActive(true);
		heidianAni.material.color = Color.white;
		heidianAni.transform.localScale = new Vector3(1f, 1f, 1f);
		guangQuan.color = Color.white;
		guangQuan.transform.localScale = new Vector3(1f, 1f, 1f);
	}


	void ClickPathsIni2()
	{
		heidianpos2.gameObject.SetActive(true);
		guangQuan2.gameObject.SetActive(true);
		heidianAni2.material.color = Color.white;
		heidianAni2.transform.localScale = new Vector3(1f, 1f, 1f);
		guangQuan2.color = Color.white;
		guangQuan2.transform.localScale = new Vector3(1f, 1f, 1f);
	}



    /// <summary>
    /// Resets and hides both marker sets, not only the one that was animating.
    /// </summary>
    void ClickPathsOver()
    {
        heiDianEffectComplete();
        guangQuanEffectComplete();
    }


    void heiDianEffectComplete()
    {
        heidianAni.material.color = Color.white;
        heidianAni.transform.localScale = new Vector3(1f, 1f, 1f);
        heidianpos.gameObject.SetActive(false);

        heidianAni2.material.color = Color.white;
        heidianAni2.transform.localScale = new Vector3(1f, 1f, 1f);
        heidianpos2.gameObject.SetActive(false);
    }

    void guangQuanEffectComplete()
    {
        guangQuan.color = Color.white;
        guangQuan.transform.localScale = new Vector3(1f, 1f, 1f);
        guangQuan.gameObject.SetActive(false);

        guangQuan2.color = Color.white;
        guangQuan2.transform.localScale = new Vector3(1f, 1f, 1f);
        guangQuan2.gameObject.SetActive(false);
    }

	#endregion


	/// <summary>
	/// A left click raycasts from sheXianCam, and only hits on objects tagged paths start a walk;
	/// stateID is set to 0, so that walk opens no door on arrival.
	/// </summary>
	void DianjiEvent()
    {

        if (Input.GetMouseButtonDown(0))
        {
			Ray mRay = sheXianCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit mHit = new RaycastHit();

			if (Physics.Raycast(mRay, out mHit))
			{
                if (mHit.transform.tag == "paths")//点击地面
				{
                    Debug.Log("点击的2是=" + mHit.transform.name);
					canIdle = true;
					stateID = 0;
					ToPos = mHit.point;

					WorldClickPosition = ToPos;

					SeekPaths(ToPos);
                    //将点击位置转换到屏幕上进行调用
					puMuPositionOnClick = sheXianCam.WorldToScreenPoint(mHit.point);

					DoEffectOnClickGound();


                }

			}
        }
        //是否走到了目的地
        if (Mathf.Abs(ToPos.x - agent.nextPosition.x) <= 0.1f)
        {
            // Arrival means each axis of agent.nextPosition is within 0.1 of ToPos, a box rather
            // than a radius; for example, ToPos (1,0,2) and next (1.05,0,1.95) counts. canIdle
            // makes OnDestenation fire once per trip.
            if (Mathf.Abs(ToPos.y - agent.nextPosition.y) <= 0.1f)
            {
                if (Mathf.Abs(ToPos.z - agent.nextPosition.z) <= 0.1f)
                {
                    if (canIdle)
                    {
                        canIdle = false;
                        OnDestenation();
                    }
                }
            }
        }
    }

	/// <summary>
	/// Holds agent.pathEndPosition as read at the end of the last SeekPaths call.
	/// </summary>
	Vector3 PathEndpositions = Vector3.zero;

    /// <summary>
    /// OpenDoor must run before stateID is cleared, so that the door chosen by SeekRoad or
    /// OpenDoorh opens on arrival.
    /// </summary>
    void OnDestenation()
    {
        IdleTest();

        OpenDoor();
        stateID = 0;
    }

    public void testSe()
    {
        // Walks to a fixed world point through the normal SeekPaths route.
        SeekPaths(new Vector3(-4.4f, -0.4f, 6.1f));
    }
    /// <summary>
    /// Does nothing without an assigned agent; otherwise it arms canIdle and sets ToPos from
    /// agent.destination, so the arrival check uses the agent's own value.
    /// </summary>
    public void SeekPaths(Vector3 pos)
    {
        if (agent != null)
        {
            canIdle = true;
            agent.SetDestination(pos);
            ToPos = agent.destination;


			// 设置速度
			agent.speed = 1.5f;

       
            // Switches to the walk animation; idle returns only through OnDestenation.
            MoveTest();


            PathEndpositions = agent.pathEndPosition;

			LookObjHelper.mlefrightguiwei();

        }
    }

}
