using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class clickhahah : MonoBehaviour, IPointerClickHandler
{
    public GameObject human;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    #region 点击组件事件
    

    public void OnPointerClick(PointerEventData eventData)
    {
        human.transform.DOMove(new Vector3(2f,1f,1),1f);
        print("12111");
    }
    #endregion
}
