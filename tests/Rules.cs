// The rules, branches and error paths that the jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Rules : Play
{
    [Fact]
    public void WithoutAMainCourseLabelZeroReads管理学()
    {
        // A single course fills label 1 and both of the first two seek IDs with 9. Label 0 still
        // reads 管理学, and label 2 keeps its default name.
        JosnHelper.GetDataList("[{\"cloudId\":\"9\",\"cloudParentId\":\"0\",\"cloudName\":\"会计\",\"cloudBelongType\":\"1\"}]");
        Assert.Equal(new[] { "管理学", "会计", "Island 2" }, Labels.Take(3));
        Assert.Equal(new[] { "9", "9" }, Agent.allClick.Take(2).Select(c => c.SeekID));
    }

    [Fact]
    public void AnUnknownCourseNameGoesToIslandZero()
    {
        Host("key 1");
        Agent.door[0].Play("openDoor");
        Agent.SeekRoadByCloudName("不存在的课程");
        // An unknown name goes to island 0: stateID becomes 1 and door 0 closes.
        Assert.Equal((1, "close"), (Agent.stateID, State("Door 0")));
    }

    [Fact]
    public void ANullCourseIdIsLoggedAndNotSent()
    {
        // Null is logged and nothing beyond the greeting reaches Android.
        SendAndGetMessage.AndroidAndIosSendMeseage(null);
        Assert.Contains("没有可以发送的内容", Log);
        Assert.Equal(new[] { "AndroidCallBack(UnityEntering)" }, AndroidJavaObject.received);
    }

    [Fact]
    public void ServerDownLogsTheErrorAndKeepsTheLabels()
    {
        // Nothing listens on port 1, so the request fails. The labels keep their defaults.
        Get<net>("net").baseurl = "http://127.0.0.1:1/Dushu/Cloud/list";
        Launch();
        Assert.Contains("Connection refused", Log);
        Assert.Equal("Island 0", Labels[0]);
    }

    [Fact]
    public void TheHostLogsWhatAnEventThrowsAndPlaysOn()
    {
        // The base constructor's scene is cleared, and Main builds its own scene from the url. It
        // then plays each stdin line until the input ends.
        Engine.Clear();
        Console.SetIn(new StringReader("button No Such Button\nandroid {\"token\":\"t\",\"uid\":\"6948\"}\nframes 1\n"));
        Program.Main(new[] { url });
        // A bad button name throws inside one line. The host logs it and still plays the lines
        // after it.
        Assert.Contains("KeyNotFoundException: The given key 'No Such Button' was not present in the dictionary.", Log);
        Assert.Contains("财岛的名字是=财务管理", Log);
    }

    [Fact]
    public void AClickOffThePathsDoesNothing()
    {
        // A click on AiDa herself and one at screen point (400, 590) both miss the paths, so no
        // walk or effect starts.
        Click(Position("AiDa") + new Vector3(0f, 0.5f, 0f));
        Host("click 400 590");
        Assert.Equal("nomove", State("AiDaModel"));
        Assert.False(scene["ClickDot1"].activeInHierarchy);
    }

    [Fact]
    public void TiltZoomAndPanStopOneStepPastTheirLimits()
    {
        // Pitch is held to 10 through 60, field of view to 20 through 80, and pan to 3 either way.
        // Each stops one step past its limit, such as pitch 9 after 40 W presses from 30.
        Host("key W 40");
        Assert.Equal(9f, Pitch, 3);
        Host("key S 60");
        Assert.Equal(61f, Pitch, 3);
        Host("key E 40");
        Assert.Equal(19f, Fov, 3);
        Host("key Q 70");
        Assert.Equal(81f, Fov, 3);
        Host("key A 40");
        Assert.InRange(Look.position.x, 3f, 3.11f);
        Host("key D 80");
        Assert.InRange(Look.position.x, -3.11f, -3f);
    }

    [Fact]
    public void SwipesFollowTheLargerAxisAndATieDoesNothing()
    {
        // The larger axis wins. A left swipe of 5 pans x by +0.1, and a 2 by -2 tie does nothing.
        Host("swipe -5 1");
        Assert.Equal(0.1f, Look.position.x, 3);
        Host("swipe 2 -2");
        Assert.Equal((0.1f, 30f), (Look.position.x, Pitch));
        // An upward swipe of 4 lowers pitch by 1. The next pair raises it back and pans x back to
        // 0.
        Host("swipe 1 4");
        Assert.Equal(29f, Pitch, 3);
        Host("swipe 4 -5", "swipe 5 1");
        Assert.Equal(30f, Pitch, 3);
        Assert.Equal(0f, Look.position.x, 3);
    }

    [Fact]
    public void APinchSpreadingZoomsInAndClosingZoomsOut()
    {
        // Spreading the fingers lowers the field of view by 1 from 50, and closing them raises it
        // back. The last pinch leaves it unchanged.
        Host("pinch 100 100 300 300");
        Assert.Equal(49f, Fov);
        Host("pinch 150 150 250 250");
        Assert.Equal(50f, Fov);
        Host("pinch 100 150 200 250");
        Assert.Equal(50f, Fov);
    }

    [Fact]
    public void TappingAnotherIslandRestartsTheCount()
    {
        // Tapping another island resets the count, so the second tap on island 3 counts only 1 and
        // the camera stays at home.
        Host("tap Island 3", "tap Island 4", "tap Island 3", "frames 61");
        Near(new Vector3(0f, 10f, -20f), Look.position);
        Assert.Equal((1, 0), (Get<IslandClick>("Island 3").indexCount, Get<IslandClick>("Island 4").indexCount));
    }
}

public class MenuNamedNoNumber : Play
{
    /// <summary>
    /// Before Start the list button "3" is renamed, so its name no longer parses as a number.
    /// </summary>
    public MenuNamedNoNumber() : base(s => s["3"].name = "three") { }

    [Fact]
    public void AListButtonNamedNoNumberHighlightsButtonZero()
    {
        Host("button 3", "button MenuButton");
        // The failed conversion is logged and index 0 is highlighted in its place.
        Assert.Contains("数字转换失败", Log);
        Assert.True(scene["ListPoint 0"].activeInHierarchy);
        Assert.False(scene["ListPoint 3"].activeInHierarchy);
    }
}

public class Offline : Play
{
    /// <summary>
    /// The network is unreachable before Start runs.
    /// </summary>
    public Offline() : base(s => Application.reachability = NetworkReachability.NotReachable) { }

    [Fact]
    public void StatusCountsARetryEveryHalfSecond()
    {
        // After 29 frames the status shows no network and a retry count of 3.
        Host("frames 29");
        Assert.Equal(("网络不可用", "3"), (Get<UnityEngine.UI.Text>("NetStatusText").text, Get<UnityEngine.UI.Text>("NetCountText").text));
    }

    [Fact]
    public void LaunchWaitsForTheNetwork()
    {
        // A launch while offline leaves the default labels in place.
        Host("ios {\"token\":\"t\",\"uid\":\"6948\"}", "frames 20");
        Assert.Equal("Island 0", Labels[0]);
        Application.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Host("frames 16");
        // Once the network is back, the waiting launch loads the courses within 16 frames.
        Assert.Equal("管理学原理", Labels[0]);
    }
}
