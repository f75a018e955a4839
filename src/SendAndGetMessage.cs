/*
 * Passes messages between Unity and a native Android or iOS host. AnAndIosSendMessage sends
 * outgoing text through the iOS extern on iPhone and through the Android activity on any other
 * platform. Incoming text reaches AndroidGetMessage or IOSGetMessage, which store it in GlobalData
 * and pass it to EnterUnity. After token parsing, EnterUnity waits until the network is reachable
 * and then calls Post on the net component. Init, called from MyNavmeshAgent.Start, locates the
 * agent and announces that Unity is starting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using LitJson;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景管理Demo
/// </summary>
public class SendAndGetMessage : MonoBehaviour
{




    #region IOS连接属性和方法


    /// <summary>
    /// The __Internal library name binds this to code linked into the iOS app itself.
    /// </summary>
    [DllImport("__Internal")]
    static extern void SendMessageToIOS(string m_Message);
	#endregion



    #region unity与安卓，IOS连接的方法和属性

    private static SendAndGetMessage m_Instance;

    /// <summary>
    /// Lazy singleton: reuses a scene object named SendAndGetMessage or creates one, adds the
    /// component if it is missing, and keeps the object across scene loads.
    /// </summary>
    public static SendAndGetMessage Instance
    {
        get
        {
            if (m_Instance == null)
            {
                GameObject m_GameObject = GameObject.Find("SendAndGetMessage");
                if (m_GameObject == null)
                {
                    m_GameObject = new GameObject("SendAndGetMessage");
                }
                m_Instance = m_GameObject.GetComponent<SendAndGetMessage>();
                if (m_Instance == null)
                {
                    m_Instance = m_GameObject.AddComponent<SendAndGetMessage>();
                }
                DontDestroyOnLoad(m_Instance.gameObject);
            }
            return m_Instance;
        }
    }
	#endregion




    #region 定义方法

   public   MyNavmeshAgent myAgent;


	public void Init()
	{
        // Needs a scene object named AiDa that carries MyNavmeshAgent.
        myAgent = GameObject.Find("AiDa").GetComponent<MyNavmeshAgent>();

        OnlyToMessage();
	}
    #endregion





	/// <summary>
	/// unity发送信息到Android
	/// </summary>
	/// <param name="m_MessageAndroid"></param>
	public static void AndroidSendMessage(string m_MessageAndroid)
    {
        try
        {
			// Gets the current activity through UnityPlayer and calls its AndroidCallBack method;
			// any exception is logged and then rethrown to the caller.
			AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jcls.GetStatic<AndroidJavaObject>("currentActivity");

            jo.Call("AndroidCallBack", m_MessageAndroid);
        }
        catch (Exception m_Exception)
        {
            Debug.Log("没有融合移动平台，无法发送信息:" + m_Exception);
            throw;
        }
    }

    /// <summary>
    /// Unity接收Android信息的方法
    /// </summary>
    /// <param name="m_Message"></param>
    public void AndroidGetMessage(string m_Message)
    {
        GlobalData.m_GetMessage = m_Message;
        Debug.Log("从Android接收到的信息为：" + m_Message);


        EnterUnity(m_Message);
    }

    /// <summary>
    /// Unity发送信息给IOS的方法
    /// </summary>
    /// <param name="m_MessageIOS"></param>
    public static void IOSSendMessage(string m_MessageIOS)
    {
        try
        {
            SendMessageToIOS(m_MessageIOS);
        }
        catch (Exception m_Exception)
        {
            Debug.Log("没有融合移动平台，无法发送信息:" + m_Exception);
            throw;
        }
    }



    /// <summary>
    /// Unity接收ios发送过来数据的方法
    /// </summary>
    /// <param name="m_Message"></param>
    public void IOSGetMessage(string m_Message)
    {

        GlobalData.m_GetMessage = m_Message;
        Debug.Log("从IOS接收到的信息为：" + m_Message);

        EnterUnity(m_Message);
    }



    public static string m_GetMessage = string.Empty;



    /// <summary>
    /// 入库unity初始化
    /// </summary>
    /// <param name="m_DataName"></param>
    public void EnterUnity(string m_DataName)
	{
       net mynet = GameObject.Find("net").GetComponent<net>();
        m_GetMessage = m_DataName;

        // Finds the agent again when Init has not run yet.
        if(!myAgent)
        {
            myAgent = GameObject.Find("AiDa").GetComponent<MyNavmeshAgent>();
        }
        // Once GetTokenAndUid runs its callback, the reachability wait starts only while fewer
        // than 50 failed checks have been counted.
        JosnHelper.GetTokenAndUid(m_GetMessage, () =>
        {
           
            if (indexNet < 50)
            {
                StartCoroutine(wifiIsExit());
      
            }

        });


    }

    /// <summary>
    /// Counts unreachable checks across all messages; EnterUnity checks it, but the retry loop
    /// itself does not.
    /// </summary>
    private int indexNet = 0;
    /// <summary>
    /// While the internet is unreachable, it starts a fresh copy of itself every 0.5 s; once
    /// reachable, it calls mynet.Post.
    /// </summary>
    IEnumerator wifiIsExit()
    {
        net mynet = GameObject.Find("net").GetComponent<net>();
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            indexNet++;
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(wifiIsExit());
        }
        else
        {
            mynet.Post();
        }

    }


    IEnumerator GetMessageData()
    {
        yield return null;
    }


    /// <summary>
    /// Announces to the host, with a fixed message, that Unity is starting.
    /// </summary>
    void OnlyToMessage()
    {
        string m_Message = "UnityEntering";

        SendAndGetMessage.AnAndIosSendMessage(m_Message);

        Debug.Log("向前端发送的信息=" + m_Message);
    }

    public static void AndroidAndIosSendMeseage(string CloudID)
    {
      
        // A null ID is only logged, but an empty string is still sent.
        if (CloudID != null)
        {
            Debug.Log("发送的课程ID信息是=" + CloudID);
            AnAndIosSendMessage(CloudID);
        }
        else
        {
            Debug.Log("没有可以发送的内容-索引+" + CloudID);
        }
    }

    /// <summary>
    /// Android和IOS发送方法
    /// </summary>
    /// <param name="m_Message"></param>
    public static void AnAndIosSendMessage(string m_Message)
    {
        // Every platform except iPhone, the editor included, takes the Android path.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSSendMessage(m_Message);
        }
        else
        {
            AndroidSendMessage(m_Message);
        }


    }
}
