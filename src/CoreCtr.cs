/*
 * Drives a row of tab buttons under Contents, a mini-map toggle and a list toggle. Start collects
 * the tab buttons and their label and marker children, greys them all, then hooks each click to
 * parse the button's name as an index and highlight that one tab. Every frame, Update polls the
 * first touch: lifting it calls LookObjHelper.SetCanDo(true), and touching a selected UI object
 * not tagged CullMasks calls SetCanDo(false).
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class CoreCtr : MonoBehaviour
{
    public GameObject littleMap;
    public Button littleMapBtn;

    public Button mButton;
    public GameObject list;
    RaycastHit ObjHit;
    Ray CustomRay;

    public Button[] allBtns;

    public Text[] allTexts;
    public GameObject[] allpoints;
    public GameObject Contents;

    // Start is called before the first frame update
    void Start()
    {
        // iniBtn must run first, because BtnSpriteIni and mBtnList index the allBtns, allpoints
        // and allTexts arrays it fills.
        iniBtn();
        BtnSpriteIni();
        mBtnList();
        Mbtn();
    }

    //小地图
    void Mbtn()
    {
        littleMapBtn.onClick.AddListener(LittleMapEvets);
    }

    void LittleMapEvets()
    {
        littleMap.SetActive(!littleMap.activeInHierarchy);
    }

    void iniBtn()
    {
        // GetComponentsInChildren without includeInactive finds only active Buttons, including one
        // on Contents itself; the array order becomes each tab's index.
        allBtns = Contents.GetComponentsInChildren<Button>();
        allpoints=new GameObject[allBtns.Length];
        allTexts=new Text[allBtns.Length];

        for (int i = 0; i < allBtns.Length; i++)
        {
            // Each button needs at least three children: child 0 carries the label Text and child
            // 2 is the highlight marker; fewer children throws here.
            allpoints[i] = allBtns[i].transform.GetChild(2).gameObject;
            allTexts[i] = allBtns[i].transform.GetChild(0).gameObject.GetComponent<Text>();
        }
    }


    void BtnSpriteIni()
    {
        for (int i = 0; i < allBtns.Length; i++)
        {
            allpoints[i].SetActive(false);
            allTexts[i].color = new Color(0.4f, 0.4f, 0.4f);
        }
    }

    /// <summary>
    /// Highlights exactly one tab: the entry at index gets its marker shown and green text, all
    /// others are hidden and grey; an index outside 0 to Length-1 leaves every tab grey.
    /// </summary>
    void mBtnChangeSprite(int index)
    {
        for (int i = 0; i < allBtns.Length; i++)
        { 
        if (index!=i)
        {
           allpoints[i].SetActive(false);
           allTexts[i].color= new Color(0.4f, 0.4f, 0.4f);
        }
        else
        {
          allpoints[i].SetActive(true);
          allTexts[i].color = new Color(0.424f,0.675f,0.49f);
        }
        }
    }

    void mBtnList()
    {
        for (int i = 0; i <allBtns.Length ; i++)
        {
            // Copying the name into a local each iteration gives every lambda its own button's
            // name instead of one shared loop variable.
            var btnName = allBtns[i].name;
            allBtns[i].onClick.AddListener(()=>
            {
                BtnEvents(btnName);
            });
        }

        mButton.onClick.AddListener(btnList);
    }

    void BtnEvents(string nameBtn)
    {
        if (nameBtn!=null)
        {
            // The parsed name is used as a position in allBtns, so a button named 2 highlights the
            // third collected button; a non-numeric name falls back to 0 and highlights the first.
            int nameInt = stringToInt(nameBtn);
            mBtnChangeSprite(nameInt);
        }
    }

    int stringToInt(string value)
    {

        int temp;
        if (int.TryParse(value, out temp))
        {
            return temp;
        }
        Debug.Log("数字转换失败");
        return 0;
    }


    void btnList()
    {
        list.SetActive(!list.activeInHierarchy);
    }
    /// <summary>
    /// An Ended touch re-enables LookObjHelper through WhenHandRelease; any other phase disables it
    /// only when CheckOverSelfUI agrees, so the flag stays off from a UI touch until the finger
    /// lifts.
    /// </summary>
    void isPointerOverObj()
    {
        if (Input.touchCount>0)
        {
            if (Input.touches[0].phase==TouchPhase.Ended&&Input.touches[0].phase!=TouchPhase.Canceled)
            {
               WhenHandRelease();
               Debug.Log("当点击UI释放了");
            }
            else
            {
                if (CheckOverSelfUI())
                {
                   WhenHandClick();
                   Debug.Log("当点击UI的时候");
                }
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            if (Input.touchCount>0)
            {
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {          
                    Debug.Log("检测点击到当前点击在UI上"); 
                  
                }
            }


        }

    }

    /// <summary>
    /// Same test as the static CheckUIand3Dmodel.CheckOverSelfUI, with the selected object and its
    /// tag also logged.
    /// </summary>
    bool CheckOverSelfUI()
    {
        if (Input.touchCount>0)
        {
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                Debug.Log("点击到了="+ UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
                if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject!=null)
                {
                    Debug.Log("点击到了="+ UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag);
                    if (!UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.tag.Equals("CullMasks"))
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


    void WhenHandClick()
    {
        
        // This false, and the true in WhenHandRelease, are the only ways this class changes
        // LookObjHelper.
        LookObjHelper.SetCanDo(false);
        Debug.Log("手点击到了");

    }

    void WhenHandRelease()
    {
        LookObjHelper.SetCanDo(true);

    }


    // Update is called once per frame
    void Update()
    {
        isPointerOverObj();
    }
}
