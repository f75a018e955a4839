/*
 * At startup, tags this object and all its descendants paths, so MyNavmeshAgent accepts clicks on
 * them. It also disables their mesh renderers, hiding them while their colliders still receive
 * raycasts.
 */
using UnityEngine;
using UnityEngine.AI;

public class obstacleDispear : MonoBehaviour
{
    //标记MeshRender
    MeshRenderer[] allRederder;

    public GameObject objParent;

    // Start is called before the first frame update
    void Start()
    {
        ini();

    }


    void ini()
    {
        Transform[] allChilder = GetComponentsInChildren<Transform>();

        Transform[] areacontains = objParent.transform.GetComponentsInChildren<Transform>();

        for (int i = 0; i < allChilder.Length; i++)
        {
            allChilder[i].gameObject.tag = "paths";
        }


        allRederder = GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < allRederder.Length; i++)
        {
            allRederder[i].enabled = false;
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
