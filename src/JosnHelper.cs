/*
 * Builds and parses the JSON exchanged with the course server. CreateJson writes a one-field
 * request body, GetDataTest extracts a course name, and GetDataTestList hands that name to the
 * agent on AiDa. GetDataList, ZiDongJieXi and ZiDongJieXiNew each clear the GlobalData
 * collections, refill them from a list of entries, then call ResetAllCloudIslandName.
 * GetTokenAndUid stores credentials in GlobalData before running a callback.
 */
using UnityEngine;
using LitJson;
using System;
using UnityEngine.UI;
using Object = System.Object;

public class JosnHelper
{
	/// <summary>
	/// Produces a one-property object, for example abc gives {"cloudId":"abc"}; null input gives an
	/// empty string and a log line, not null.
	/// </summary>
	public static string CreateJson(string cloudID)
	{
		if (cloudID != null)
		{
			JsonWriter m_Write = new JsonWriter();
			m_Write.WriteObjectStart();
			m_Write.WritePropertyName(GlobalData.CloudID);
			m_Write.Write(cloudID);
			m_Write.WriteObjectEnd();
			return m_Write.ToString();
		}
		Debug.Log("没有获得cloudId");
		return string.Empty;
	}

	/// <summary>
	/// Expects a JSON object with a cloudName property and returns its trimmed value; null input
	/// returns null, and any exception from parsing or lookup is logged and rethrown to the caller.
	/// </summary>
	public static string GetDataTest(string data)
	{
		Debug.Log("得到的数据GetDataTest是"+data);
		if (data!=null)
		{
			try
			{
				JsonData jd = JsonMapper.ToObject(data);

				var m_getData = jd[GlobalData.CloudName].ToString().Trim() ;
				Debug.Log("得到的CloudName是="+ m_getData);
				return m_getData;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				throw;
			}
		}
		else
		{
			Debug.Log("得到的数据是" + data);
			return null;
		}


	}

	public static void GetDataTestList(string data)
	{
		// Needs an object named AiDa carrying MyNavmeshAgent in the scene; it is looked up before
		// data is checked.
		MyNavmeshAgent myNavmeshAgent = GameObject.Find("AiDa").GetComponent<MyNavmeshAgent>();
		Debug.Log("進入GetDataTestList=" + data);
		if (data!=null)
		{
			// An exception thrown inside GetDataTest propagates out of here, so
			// SeekRoadByCloudName is not reached for bad input.
			string nameCloud = JosnHelper.GetDataTest(data);
			Debug.Log("得到的課程Name是"+nameCloud);
			myNavmeshAgent.SeekRoadByCloudName(nameCloud);
		}
		else
		{
			Debug.Log("得到的数据是" + data);
		}


	}


	public static  void GetDataList(string data)
	{
		// All shared collections are cleared before parsing, so each call replaces the previous
		// lists; with null data they stay empty and the agent is not refreshed.
		GlobalData.m_GetMessage = data;
		GlobalData.AllCloudID.Clear();
		GlobalData.AllCloudName.Clear();
		GlobalData.CloudIdData.Clear();
        GlobalData.ClassTypeIntData.Clear();
        GlobalData.RenName.Clear();
        GlobalData.ChanName.Clear();
        GlobalData.CloudIdTypeData.Clear();
        MyNavmeshAgent myNavmeshAgent = GameObject.Find("AiDa").GetComponent<MyNavmeshAgent>();
        if (data!=null)
        {
		// The root must be a JSON array of objects, each with cloudName and cloudId; a missing
		// property throws and leaves the collections partly filled.
		JsonData jd = JsonMapper.ToObject(data);
			Debug.Log("得到的全部数据="+data);
		for (int i =0;i<jd.Count;i++)
		{

			GlobalData.AllCloudName.Add(jd[i][GlobalData.CloudName].ToString().Trim());
			GlobalData.AllCloudID.Add(jd[i][GlobalData.CloudID].ToString().Trim());

			// Names and ids go into the lists for every entry, but CloudIdData keeps only the
			// first id for a repeated name, since a second Add with the same key would throw.
			if (!GlobalData.CloudIdData.ContainsKey(jd[i][GlobalData.CloudName].ToString().Trim()))
			  {
           
			  GlobalData.CloudIdData.Add(jd[i][GlobalData.CloudName].ToString().Trim(),jd[i][GlobalData.CloudID].ToString().Trim());

			  }

                //类别
                if (jd[i].ContainsKey(GlobalData.ClassStyle) && jd[i][GlobalData.ClassStyle] != null)
                {
                    // Keeps the first name per type number, so entries of types 4, 4, 6 yield keys
                    // 4 and 6 mapped to the first type-4 name and the type-6 name; a value that is
                    // not an integer makes int.Parse throw.
                    if (!GlobalData.ClassTypeIntData.ContainsKey(int.Parse(jd[i][GlobalData.ClassStyle].ToString())))
                    {

                        GlobalData.ClassTypeIntData.Add(int.Parse(jd[i][GlobalData.ClassStyle].ToString()), jd[i][GlobalData.CloudName].ToString().Trim());
                    }

                    // Type 4 names also go to RenName and type 6 names to ChanName, in input order
                    // with duplicates kept.
                    if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 4)
                    {
                        GlobalData.RenName.Add(jd[i][GlobalData.CloudName].ToString().Trim());
                        Debug.Log("放置在人岛屿的名字是" + jd[i][GlobalData.CloudName].ToString());
                    }

                    if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 6)
                    {
                        GlobalData.ChanName.Add(jd[i][GlobalData.CloudName].ToString().Trim());
                        Debug.Log("放置在产岛屿的名字是" + jd[i][GlobalData.CloudName].ToString());
                    }
                }
                else
                {
                    // Entries without cloudBelongType, or with it null, share key 999, which holds
                    // only the first such name.
                    if (!GlobalData.ClassTypeIntData.ContainsKey(999))
                    {
                        GlobalData.ClassTypeIntData.Add(999, jd[i][GlobalData.CloudName].ToString().Trim());
                    }
                }
            }
            // Runs after the whole array is parsed, so the agent sees complete lists.
            myNavmeshAgent.ResetAllCloudIslandName();
        }
	 
	}

	public static void GetTokenAndUid(string data,Action todo)
	{
		// Only AllCloudName is cleared here; the other shared collections keep their previous
		// contents.
		GlobalData.AllCloudName.Clear();
        if (data!=null)
        {
		JsonData jd = JsonMapper.ToObject(data);
		GlobalData.mToken = jd[GlobalData.token].ToString();
		GlobalData.mUid = jd[GlobalData.uid].ToString();
		if (todo!=null)
		{
			todo();
		}
        }
        else
        {
            Debug.Log("传递的信息为null="+data);
        }
	}

    /// <summary>
    /// 存在cloud属性不存在的情况
    /// </summary>
    /// <param name="data"></param>
	public static void ZiDongJieXi(string data)
    {
        // Unlike GetDataList there is no null check, and the agent refresh runs after every
        // successful parse.
        MyNavmeshAgent myNavmeshAgent = GameObject.Find("AiDa").GetComponent<MyNavmeshAgent>();
        GlobalData.m_GetMessage = data;
        GlobalData.AllCloudID.Clear();
        GlobalData.AllCloudName.Clear();
        GlobalData.CloudIdData.Clear();
        GlobalData.ClassTypeIntData.Clear();
        GlobalData.RenName.Clear();
        GlobalData.ChanName.Clear();
        GlobalData.CloudIdTypeData.Clear();
        JsonData jd1 = JsonMapper.ToObject(data);

        // The entry array sits under the data property, for example
        // {"data":[{"cloudName":"A","cloudId":"1"}]} gives one entry.
        JsonData jd = jd1["data"];

        Debug.Log("得到的课程数量是=" + jd.Count);
        for (int i = 0; i < jd.Count; i++)
        {
            GlobalData.AllCloudName.Add(jd[i][GlobalData.CloudName].ToString().Trim());
            GlobalData.AllCloudID.Add(jd[i][GlobalData.CloudID].ToString().Trim());

            if (!GlobalData.CloudIdData.ContainsKey(jd[i][GlobalData.CloudName].ToString().Trim()))
            {

                GlobalData.CloudIdData.Add(jd[i][GlobalData.CloudName].ToString().Trim(), jd[i][GlobalData.CloudID].ToString().Trim());

            }

            //类别
            if (jd[i].ContainsKey(GlobalData.ClassStyle) && jd[i][GlobalData.ClassStyle] != null)
            {
                if (!GlobalData.ClassTypeIntData.ContainsKey(int.Parse(jd[i][GlobalData.ClassStyle].ToString())))
                {

                    GlobalData.ClassTypeIntData.Add(int.Parse(jd[i][GlobalData.ClassStyle].ToString()), jd[i][GlobalData.CloudName].ToString().Trim());
                }

                if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 4)
                {
                    GlobalData.RenName.Add(jd[i][GlobalData.CloudName].ToString().Trim());
                }

                if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 6)
                {
                    GlobalData.ChanName.Add(jd[i][GlobalData.CloudName].ToString().Trim());
                }
            }
            else
            {
                if (!GlobalData.ClassTypeIntData.ContainsKey(999))
                {
                    GlobalData.ClassTypeIntData.Add(999, jd[i][GlobalData.CloudName].ToString().Trim());
                }


			}
        }
        myNavmeshAgent.ResetAllCloudIslandName();
    }


    /// <summary>
    /// Parses the same {"data":[...]} shape as ZiDongJieXi, except that entries without
    /// cloudBelongType get no 999 key; the extra branches for types 0 to 3 and 5 only log and
    /// change no shared state.
    /// </summary>
    public static void ZiDongJieXiNew(string data)
    {
        MyNavmeshAgent myNavmeshAgent = GameObject.Find("AiDa").GetComponent<MyNavmeshAgent>();
        GlobalData.m_GetMessage = data;
        GlobalData.AllCloudID.Clear();
        GlobalData.AllCloudName.Clear();
        GlobalData.CloudIdData.Clear();
        GlobalData.ClassTypeIntData.Clear();
        GlobalData.RenName.Clear();
        GlobalData.ChanName.Clear();
        GlobalData.CloudIdTypeData.Clear();
        JsonData jd1 = JsonMapper.ToObject(data);

        JsonData jd = jd1["data"];

        Debug.Log("得到的课程数量是=" + jd.Count);
        for (int i = 0; i < jd.Count; i++)
        {
            GlobalData.AllCloudName.Add(jd[i][GlobalData.CloudName].ToString().Trim());
            GlobalData.AllCloudID.Add(jd[i][GlobalData.CloudID].ToString().Trim());

            if (!GlobalData.CloudIdData.ContainsKey(jd[i][GlobalData.CloudName].ToString().Trim()))
            {

                GlobalData.CloudIdData.Add(jd[i][GlobalData.CloudName].ToString().Trim(), jd[i][GlobalData.CloudID].ToString().Trim());

            }

            //类别
            if (jd[i].ContainsKey(GlobalData.ClassStyle) && jd[i][GlobalData.ClassStyle] != null)
            {
                if (!GlobalData.ClassTypeIntData.ContainsKey(int.Parse(jd[i][GlobalData.ClassStyle].ToString())))
                {

                    GlobalData.ClassTypeIntData.Add(int.Parse(jd[i][GlobalData.ClassStyle].ToString()), jd[i][GlobalData.CloudName].ToString().Trim());
                }

                if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 4)
                {
                    GlobalData.RenName.Add(jd[i][GlobalData.CloudName].ToString().Trim());
                      Debug.Log("放置在人岛屿的名字是" + jd[i][GlobalData.CloudName].ToString());
                }

                if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 6)
                {
                    GlobalData.ChanName.Add(jd[i][GlobalData.CloudName].ToString().Trim());
                     Debug.Log("放置在产岛屿6的名字是" + jd[i][GlobalData.CloudName].ToString());
                }

                if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 0)
                {
                    Debug.Log("放置在主岛屿0的名字是" + jd[i][GlobalData.CloudName].ToString());
                }

                if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 1)
                {
                    Debug.Log("放置在供岛屿1的名字是" + jd[i][GlobalData.CloudName].ToString());
                }


                if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 2)
                {
                    Debug.Log("放置在略岛屿2的名字是" + jd[i][GlobalData.CloudName].ToString());
                }

                if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 3)
                {
                    Debug.Log("放置在财岛屿3的名字是" + jd[i][GlobalData.CloudName].ToString());
                }

                if (int.Parse(jd[i][GlobalData.ClassStyle].ToString()) == 5)
                {
                    Debug.Log("放置在销岛屿5的名字是" + jd[i][GlobalData.CloudName].ToString());
                }
            }
        }
        myNavmeshAgent.ResetAllCloudIslandName();
    }


}
