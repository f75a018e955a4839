/*
 * Pressing A sets walk parameters on MaliaoAni: Static_b false, Speed_f 2 and Body_Horizontal_f
 * 0.5; nothing here resets them.
 */
using UnityEngine;

public class testmaliao : MonoBehaviour
{

    #region 属性
    public Animator MaliaoAni;
	#endregion

	#region 方法
	// Start is called before the first frame update
	void Start()
    {
        
    }
	void MoveTest()
	{
		//设置人物前进的一套动画
		MaliaoAni.SetBool("Static_b", false);
		MaliaoAni.SetFloat("Speed_f", 2f);
		MaliaoAni.SetFloat("Body_Horizontal_f", 0.5f);
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
			MoveTest();
        }
    }
	#endregion
}
