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
                Transform[] tag2 = tagObjs[i].GetComponentsInChildren<Transform>();
                for (int j = 0; j < tag2.Length; j++)
                {
                    tag2[j].tag = tags[i];
                }
            }
        }
    }


    void Start()
    {
        ini();
    }
}
