/*
 * Makes this object's NavMeshAgent chase target by resetting its destination to the target's
 * position every frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavTest : MonoBehaviour
{
    NavMeshAgent agent;

    public Transform target;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        
        if (agent != null)
        {
            agent.SetDestination(target.position);
        }
    }
}
