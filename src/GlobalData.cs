/*
 * Holds the process-wide state shared by the JSON parsers and the network code: JSON property
 * names, the course lists and lookup tables rebuilt on each parse, and the token and uid used for
 * requests. Everything is static, so any parse replaces what every reader sees.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public static class GlobalData
{
    /// <summary>
    /// These strings are the JSON property names read from replies; token and uid also serve as
    /// form field names in requests.
    /// </summary>
    public const string CloudID = "cloudId";
    public const string CloudParentID = "cloudParentId";
    public const string ClassStyle = "cloudBelongType";
    public const string CloudName = "cloudName";
    public const string token = "token";
    public const string uid = "uid";

    /// <summary>
    /// Values are distinct powers of two, so they can be combined as bit flags; None is 1, not 0.
    /// </summary>
    public enum ClassType
    {
        None = 1,
        Ren = 2,
        Cai = 4,
        Lve = 8,
        Gong = 16,
        Chang =32,
        Xiao =64
    }


    public static int ClassOne;
    public static int ClassTwo;
    public static int ClassThree;
    public static int ClassFour;
    public static int ClassFive;
    public static int ClassSix;
    public static int ClassInt;


    public static string m_GetMessage = string.Empty;

    public static JsonData m_Getjson = string.Empty;

    public static Dictionary<string, string> CloudIdData = new Dictionary<string, string>();
    public static Dictionary<string, GlobalData.ClassType> CloudIdTypeData = new Dictionary<string, GlobalData.ClassType>();
    /// <summary>
    /// Keyed by the cloudBelongType number and holds the first cloud name seen for each type, with
    /// key 999 used for entries lacking that property.
    /// </summary>
    public static Dictionary<int, string> ClassTypeIntData = new Dictionary<int, string>();

    public static List<string> AllCloudID = new List<string>();
    public static List<string> AllCloudName = new List<string>();

    public static string mToken = string.Empty;
    public static string mUid = string.Empty;

    public static List<string> RenName = new List<string>();
    public static List<string> ChanName =new List<string>();

}
