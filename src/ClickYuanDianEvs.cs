/*
 * Wires this object's Button so that each click sends the MyNavmeshAgent on the scene object named
 * AiDa to SeekRoadNearDoor with this component's SeekIndex and SeekID.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickYuanDianEvs : MonoBehaviour
{
    public MyNavmeshAgent MyAgent;
    public int SeekIndex = 0;
    public string SeekID = string.Empty;
    public Button myBtn;

    // Start is called before the first frame update
    void Start()
    {
        MyAgent = GameObject.Find("AiDa").GetComponent<MyNavmeshAgent>();
        myBtn= GetComponent<Button>();
        myBtn.onClick.AddListener(ButtonEvents);
    }

    void ButtonEvents()
    {
        MyAgent.SeekRoadNearDoor(SeekIndex,SeekID);
        Debug.Log("点击到了"+this.name);
    }



}
