/*
 * Keyboard test harness: keys 1 to 5 pass prepared Testjson data sets to JosnHelper.GetDataList,
 * and key 6 calls mynet.Test. Start initialises Testjson first.
 */
using UnityEngine;
using LitJson;

public class testJasonData : MonoBehaviour
{


    public net mynet;




    // Start is called before the first frame update
    void Start()
    {
        Testjson.Instance.Ini();
    }



	void EnterUnity(  )
	{
    }
    // Update is called once per frame
    void Update()
    {

        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            // The key numbers don't match the set names: key 1 uses TestDataFive and key 5 uses
            // TestDataTwo.
            JosnHelper.GetDataList(Testjson.TestDataFive());
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            JosnHelper.GetDataList(Testjson.TestDataSix());
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            JosnHelper.GetDataList(Testjson.TestDataThree());

        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            JosnHelper.GetDataList(Testjson.TestDataFour());

        }

        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            JosnHelper.GetDataList(Testjson.TestDataTwo());

        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            mynet.Test();
        }
    }
}
