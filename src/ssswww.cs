/*
 * Shows network status in ss: Start polls reachability every 0.5 s, writing a not-reachable text
 * to ss and the retry count to ss2 while offline, and once a network appears bt writes whether it
 * is a local-area or carrier connection.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ssswww : MonoBehaviour
{
    public Text ss;
    public Text ss2;
    private  int indexNet;
    // Start is called before the first frame update
    void Start()
    {
     

        if (indexNet <20)
        {
            StartCoroutine(wifiIsExit());
        }
    }

    /// <summary>
    /// Can also be called on its own; each reachability value matches exactly one branch, so ss
    /// ends with one of three texts.
    /// </summary>
    public void bt()
    {
        
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ss.text="网络不可用";
        }

        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            ss.text="网络wifi";
        }

        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            ss.text="网络移动";
        }
    }

    IEnumerator wifiIsExit()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ss.text="网络不可用";
            indexNet++;
            ss2.text=indexNet.ToString();
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(wifiIsExit());
        }
        else
        {
            bt();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    
}
