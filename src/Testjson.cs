/*
 * Supplies fixed JSON strings as test data for course lists and a share-link payload, each
 * returned by a static method without any parsing or state. The course arrays vary the set of
 * cloudBelongType values present, so they can exercise cases with gaps, a missing last type, and
 * lists of more than ten entries. Instance lazily finds or creates a single persistent GameObject
 * carrying this component and caches it in a static field.
 */
using LitJson;
using UnityEngine;

// 这是一个测试脚本，用来提供Json测试数据
public class Testjson : MonoBehaviour
{

    #region JSON 测试数据 1   用于ShareLink方式分享
    public static string TestDataOne()
    {
        // One flat object where every value, including uid, is_member and sysModel, is a quoted
        // string rather than a JSON number.
        return @"{""sysModel"":""1"",""matchPicName"":""AssIxlaRo_P16#147327810"",""uid"":""6948"",""root"":""VipEnterUnity"",""token"":""YOUR_TOKEN"",""is_member"":""2"",""AppVersion"":""3.4.1""}";
    }
    #endregion

    #region JSON 测试数据 2  Type字段为单独类型
    public static string TestDataTwo()
    {
        // Three entries whose cloudBelongType values are 0, 2 and 4, so types 1 and 3 are skipped.
        return @"[{""cloudId"":""1"",""cloudParentId"":""0"",""cloudName"":""第1门课程"",""cloudBelongType"":""0""},{""cloudId"":""22"",""cloudParentId"":""0"",""cloudName"":""第二门课程"",""cloudBelongType"":""2""},{""cloudId"":""11"",""cloudParentId"":""0"",""cloudName"":""第11门课程"",""cloudBelongType"":""4""}]";
    }
    #endregion

    #region JSON 测试数据 3   缺少Type所有类型下标
    public static string TestDataThree()
    {
        // Three entries with types 0, 1 and 5, leaving every type from 2 to 4 absent.
        return @"[{""cloudId"":""1"",""cloudParentId"":""0"",""cloudName"":""第1门课程"",""cloudBelongType"":""0""},{""cloudId"":""22"",""cloudParentId"":""0"",""cloudName"":""第二门课程"",""cloudBelongType"":""1""},{""cloudId"":""11"",""cloudParentId"":""0"",""cloudName"":""第11门课程"",""cloudBelongType"":""5""}]";
    }
    #endregion

    #region JSON 测试数据 4   缺少最后type类型
    public static string TestDataFour()
    {
        // Only two entries, with types 0 and 1; nothing from type 2 upward appears.
        return @"[{""cloudId"":""1"",""cloudParentId"":""0"",""cloudName"":""第1门课程"",""cloudBelongType"":""0""},{""cloudId"":""22"",""cloudParentId"":""0"",""cloudName"":""第二门课程"",""cloudBelongType"":""1""}]";
    }
    #endregion

    #region JSON 测试数据 5   多种类型分页型数据
    public static string TestDataFive()
    {
        // Fifteen entries: types 0 to 3 and 5 have one each, type 4 has six (cloudId 55 to 10) and
        // type 6 has four. A space before the final object is legal JSON whitespace.
        return @"[{""cloudId"":""1"",""cloudParentId"":""0"",""cloudName"":""第1门课程"",""cloudBelongType"":""0""},{""cloudId"":""22"",""cloudParentId"":""0"",""cloudName"":""第二门课程"",""cloudBelongType"":""1""},{""cloudId"":""33"",""cloudParentId"":""0"",""cloudName"":""第3门课程"",""cloudBelongType"":""2""},{""cloudId"":""44"",""cloudParentId"":""0"",""cloudName"":""第4门课程"",""cloudBelongType"":""3""},{""cloudId"":""55"",""cloudParentId"":""0"",""cloudName"":""第5门课程"",""cloudBelongType"":""4""},{""cloudId"":""66"",""cloudParentId"":""0"",""cloudName"":""第6门课程"",""cloudBelongType"":""4""},{""cloudId"":""77"",""cloudParentId"":""0"",""cloudName"":""第7门课程"",""cloudBelongType"":""4""},{""cloudId"":""88"",""cloudParentId"":""0"",""cloudName"":""第8门课程"",""cloudBelongType"":""4""},{""cloudId"":""99"",""cloudParentId"":""0"",""cloudName"":""第9门课程"",""cloudBelongType"":""4""},{""cloudId"":""10"",""cloudParentId"":""0"",""cloudName"":""第10门课程"",""cloudBelongType"":""4""},{""cloudId"":""11"",""cloudParentId"":""0"",""cloudName"":""第11门课程"",""cloudBelongType"":""5""},{""cloudId"":""12"",""cloudParentId"":""0"",""cloudName"":""第12门课程"",""cloudBelongType"":""6""},{""cloudId"":""13"",""cloudParentId"":""0"",""cloudName"":""第13门课程"",""cloudBelongType"":""6""},{""cloudId"":""14"",""cloudParentId"":""0"",""cloudName"":""第14门课程"",""cloudBelongType"":""6""}, {""cloudId"":""15"",""cloudParentId"":""0"",""cloudName"":""第15门课程"",""cloudBelongType"":""6""}]";
    }
    #endregion

    #region JSON 测试数据 6   多种类型分页型数据,最后十条低于十条
    public static string TestDataSix()
    {
        // The same first eleven entries as TestDataFive, ending with the single type 5 entry and
        // no type 6 at all.
        return @"[{""cloudId"":""1"",""cloudParentId"":""0"",""cloudName"":""第1门课程"",""cloudBelongType"":""0""},{""cloudId"":""22"",""cloudParentId"":""0"",""cloudName"":""第二门课程"",""cloudBelongType"":""1""},{""cloudId"":""33"",""cloudParentId"":""0"",""cloudName"":""第3门课程"",""cloudBelongType"":""2""},{""cloudId"":""44"",""cloudParentId"":""0"",""cloudName"":""第4门课程"",""cloudBelongType"":""3""},{""cloudId"":""55"",""cloudParentId"":""0"",""cloudName"":""第5门课程"",""cloudBelongType"":""4""},{""cloudId"":""66"",""cloudParentId"":""0"",""cloudName"":""第6门课程"",""cloudBelongType"":""4""},{""cloudId"":""77"",""cloudParentId"":""0"",""cloudName"":""第7门课程"",""cloudBelongType"":""4""},{""cloudId"":""88"",""cloudParentId"":""0"",""cloudName"":""第8门课程"",""cloudBelongType"":""4""},{""cloudId"":""99"",""cloudParentId"":""0"",""cloudName"":""第9门课程"",""cloudBelongType"":""4""},{""cloudId"":""10"",""cloudParentId"":""0"",""cloudName"":""第10门课程"",""cloudBelongType"":""4""},{""cloudId"":""11"",""cloudParentId"":""0"",""cloudName"":""第11门课程"",""cloudBelongType"":""5""}]";
    }
    #endregion

    #region JSON 测试数据 7   本周课程安排时间错误返回数据
    public static string TestDataSeven()
    {
        // A lone object rather than an array, with no cloudBelongType field, so code expecting a
        // course list meets a different shape.
        return @"{""cloudId"":""1"",""cloudParentId"":""0"",""cloudName"":""bbb""}";
    }
    #endregion

    /// <summary>
    /// Static, so one value is shared across the whole application.
    /// </summary>
    public static string m_GetMessage = string.Empty;
    /// <summary>
    /// Cached result of the Instance lookup.
    /// </summary>
    private static Testjson m_Instance;
    public static Testjson Instance
    {
        get
        {
            // Unity overloads null comparison, so a destroyed component also counts as null here
            // and triggers a new lookup.
            if (m_Instance == null)
            {
                // GameObject.Find matches by name and only returns active objects.
                GameObject obj = GameObject.Find("Testjson");
                if (!obj)
                {
                    obj = new GameObject("Testjson");
                }
                // An existing component is reused first, so repeated access does not stack
                // duplicate components on the object.
                m_Instance = obj.GetComponent<Testjson>();
                if (!m_Instance)
                {
                    m_Instance = obj.AddComponent<Testjson>();
                }
                // Keeps the object alive across scene loads, so the cached reference stays valid.
                DontDestroyOnLoad(m_Instance.gameObject);
            }
            return m_Instance;
        }
    }


    // Use this for initialization
    public void Start()
    {

    }

    public void Ini()
    {

    }

    #region 测试数据8
    /// <summary>
    /// An object with code 200, a msg and a data array of four courses. Unlike the earlier sets it
    /// uses single quotes, unquoted numbers, null cloudBookId values and embedded CR/LF/tab
    /// whitespace.
    /// </summary>
    private static string jason = "{'code': 200,'msg': '获取成功','data': [{\r\n\t\t'cloudId': 1,\r\n\t\t'cloudParentId': 0,\r\n\t\t'cloudUid': 5,\r\n\t\t'cloudBookId': null,\r\n\t\t'cloudName': '管理学',\t\r\n\t\t\r\n\t}, {\r\n\t\t'cloudId': 2,\r\n\t\t'cloudParentId': 0,\r\n\t\t'cloudUid': 5,\r\n\t\t'cloudBookId': null,\r\n\t\t'cloudName': '管理大学堂',\r\n\t\t\r\n\t}, {\r\n\t\t'cloudId': 3,\r\n\t\t'cloudParentId': 0,\r\n\t\t'cloudUid': 5,\r\n\t\t'cloudBookId': null,\r\n\t\t'cloudName': '测试',\r\n\t\t\r\n\t}, {\r\n\t\t'cloudId': 4,\r\n\t\t'cloudParentId': 0,\r\n\t\t'cloudUid': 4,\r\n\t\t'cloudBookId': null,\r\n\t\t'cloudName': '管理管理',\r\n\t}]}";
    public static string TestData8()
    {
        // Returns the stored field, so every call yields the same string instance.
        return jason;
    }
    #endregion
}
