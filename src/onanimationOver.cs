/*
 * An animation event calls OnAniOver, which sets stateID to 0 on the MyNavmeshAgent of the object
 * named AiDa.
 */
using UnityEngine;

public class onanimationOver : MonoBehaviour
{

    public MyNavmeshAgent myAgent;
    // Start is called before the first frame update
    void Start()
    {
        myAgent = GameObject.Find("AiDa").GetComponent<MyNavmeshAgent>();
    }

    /// <summary>
    /// Relies on Start having already found the agent.
    /// </summary>
    public void OnAniOver()
    {
        SetZero();
    }

    void SetZero()
    {
        myAgent.stateID = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
