/*
 * At startup, gives each object in tagObjs and all its descendants the tag stored at the same
 * index in tags.
 */
using UnityEngine;

public class ChangeTags : MonoBehaviour
{


    public GameObject[] tagObjs;
    public string[] tags;



    void ini()
    {
        if (tagObjs.Length > 0)
        {
            for (int i = 0; i < tagObjs.Length; i++)
            {
                // This result includes the root's own Transform, so the root is tagged too.
                Transform[] children = tagObjs[i].GetComponentsInChildren<Transform>();
                for (int j = 0; j < children.Length; j++)
                {
                    children[j].tag = tags[i];
                }
            }
        }
    }


    void Start()
    {
        ini();
    }
}
