using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class clickEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   
}
