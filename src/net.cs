/*
 * Fetches the course list from the server once a network is available. Start launches wifiIsExit,
 * which retries every half second until reachability is reported, then Post sends a form with
 * GlobalData's token and uid and the inspector paging values. UnityPost performs the request and
 * passes the reply text to ZiDongJieXiNew; Test does the same with the inspector token and uid and
 * ZiDongJieXi.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using LitJson;
using System;

using Debug = UnityEngine.Debug;

public enum Loadtype

{
    post,
    put,
    delete,
    get
}

public class net : MonoBehaviour
{
    public string baseurl = "https://testapi.school.example/Dushu/Cloud/list";

    public string token = "YOUR_TOKEN";
    public string uid = "2231";
    public string type = "0";
    public string page = "1";
    public string pagesize = "50";
    private  int indexNet;
    // Start is called before the first frame update
    void Start()
    {
        if (indexNet <50)
        {
            StartCoroutine(wifiIsExit());
        }

    }

    /// <summary>
    /// While no network is reported it waits 0.5 s and starts a fresh copy of itself, so polling
    /// continues until a network appears; then Post runs once.
    /// </summary>
    IEnumerator wifiIsExit()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            indexNet++;
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(wifiIsExit());
        }
        else
        {
           
            Post();
        }
    }


    /// <summary>
    /// Sends GlobalData.mToken and mUid, which start empty, so they must be set beforehand, for
    /// example by GetTokenAndUid.
    /// </summary>
    public void Post()
    {
        StartCoroutine(UnityPost(baseurl, GlobalData.mToken, GlobalData.mUid, type, page, pagesize, (m_Data) =>
        {
            JosnHelper.ZiDongJieXiNew(m_Data);
        }));
    }

    public void Test()
    {
        StartCoroutine(UnityPost(baseurl, token, uid, type, page, pagesize, (m_Data) =>
        {
            Debug.Log("开始解析数据");
             JosnHelper.ZiDongJieXi(m_Data);


        }));
    }


    /// <summary>
    /// Posts the five values as form fields to baseUrl; on a non-null error only the error is
    /// logged and the callback is skipped, otherwise the reply text goes to m_DataText.
    /// </summary>
    public IEnumerator UnityPost(string baseUrl, string m_Token, string m_Uid,
        string m_type, string m_page,
        string m_pagesize, Action<string> m_DataText)
    {
        WWWForm m_Form = new WWWForm();

        Debug.Log(String.Format("解析之后保存的数据为：{0}--{1}--{2}--{3}", m_Uid, m_type, m_page, m_pagesize));
        m_Form.AddField(GlobalData.token, m_Token);
        m_Form.AddField(GlobalData.uid, m_Uid);
        m_Form.AddField("type", m_type);
        m_Form.AddField("page", m_page);
        m_Form.AddField("pagesize", m_pagesize);


        WWW m_GetData = new WWW(baseUrl, m_Form);

            yield return m_GetData;


        if (m_GetData.error != null)
        {
            Debug.Log(m_GetData.error);



        }
        else
        {
            Debug.Log("得到下载信息为：" + m_GetData.text);
            m_DataText.Invoke(m_GetData.text);
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
