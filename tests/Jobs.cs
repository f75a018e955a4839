// One test for each job of the map, played through the host's scene.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class Jobs : Play
{
    [Fact]
    public void LaunchNamesTheIslandsByTypeFromTheServer()
    {
        // Launch sends the host an "android" line whose JSON holds token "t" and uid "6948". The
        // next assert checks that both values land in GlobalData before the course list is read.
        Launch();
        Assert.Equal(("t", "6948"), (GlobalData.mToken, GlobalData.mUid));
        // These fifteen names are what the course server answers for uid 6948, given in island
        // order. Label i sits over island i.
        Assert.Equal(new[] { "管理学原理", "供应链管理", "战略管理", "财务管理", "招聘与配置", "培训与开发", "绩效管理", "薪酬管理", "员工关系", "组织行为学", "市场营销", "生产运作管理", "质量管理", "精益生产", "项目管理" }, Labels);
        // The seek IDs run from 101 to 116 with 111 left out, so they can't be worked out from the
        // label index.
        Assert.Equal("101 102 103 104 105 106 107 108 109 110 112 113 114 115 116".Split(' '), Agent.allClick.Select(c => c.SeekID));
        // A data wrapper holding a single course replaces the first entry only.
        JosnHelper.ZiDongJieXiNew("{\"data\":[{\"cloudName\":\"物理\",\"cloudId\":\"9\"}]}");
        // Label 0 reads "管理学" rather than the course's own cloudName, while its seek ID still
        // takes cloudId 9.
        Assert.Equal(("管理学", "9"), (Labels[0], Agent.allClick[0].SeekID));
    }

    [Fact]
    public void StartGreetsTheNativeAppAndIdles()
    {
        // Only the constructor's two frames have run. Start has already found or built the
        // messaging object by then.
        Assert.True(GameObject.Find("SendAndGetMessage").GetComponent<SendAndGetMessage>());
        // The greeting is the only native message so far, because nothing else has been sent
        // before Launch.
        Assert.Equal(new[] { "AndroidCallBack(UnityEntering)" }, AndroidJavaObject.received);
        // The idle state "nomove" plays at half speed.
        Assert.Equal(("nomove", 0.5f), (State("AiDaModel"), Get<Animator>("AiDaModel").speed));
        // Without Launch the uid is empty, which leaves two spaces in the log line. The server
        // refuses the request with 401.
        Assert.Contains("Course server: uid  without a token, code 401", Log);
    }

    [Fact]
    public void TappingALabelWalksToItsDoorAndSendsItsCourse()
    {
        Launch();
        // Every door is opened first, so that the closing done by the label tap can be seen.
        Array.ForEach(Agent.door, d => d.Play("openDoor"));
        Get<Button>("Label 0").onClick.Invoke();
        // Only door 0, the tapped label's own door, stays open. The other fourteen are closed.
        Assert.Equal(new[] { "openDoor" }.Concat(Enumerable.Repeat("close", 14)), Agent.door.Select(d => d.currentState));
        Assert.Equal(("despear", "walk"), (State("Effect 0"), State("AiDaModel")));
        // The course message is not sent during the click itself. It goes out on the next frame.
        Assert.DoesNotContain("AndroidCallBack(101)", AndroidJavaObject.received);
        Host("frames 1");
        Assert.Contains("AndroidCallBack(101)", AndroidJavaObject.received);
        // After 105 more frames AiDa has reached door 0's point at (0, 0, 5) and gone idle.
        Host("frames 105");
        Near(new Vector3(0f, 0f, 5f), Position("AiDa"));
        Assert.Equal("nomove", State("AiDaModel"));
    }

    [Fact]
    public void ClickingTheGroundWalksThereWithTheClickEffects()
    {
        // List button 2 is pressed before the ground click. The final assert shows the click
        // replaced that target: door 2 stays closed and stateID is back to 0.
        Host("button 2");
        // Click returns the screen point. The ring is placed there, while the dot goes to the
        // world point.
        Vector3 screen = Click(new Vector3(3f, 0f, 2f));
        Assert.Equal("walk", State("AiDaModel"));
        Near(new Vector3(3f, 0f, 2f), Position("ClickDot1"));
        Near(screen, Position("ClickRing1"));
        Host("frames 3");
        // After three frames the ring has faded below full alpha and grown past scale 1. The dot's
        // material has lost some red and grown too.
        Assert.True(Get<Image>("ClickRing1").color.a < 1f && scene["ClickRing1"].transform.localScale.x > 1f);
        Assert.True(Get<MeshRenderer>("Dot1").material.color.r < 1f && scene["Dot1"].transform.localScale.x > 1f);
        Host("frames 10");
        // By frame 13 both effects of the first click are hidden again.
        Assert.False(scene["ClickDot1"].activeInHierarchy || scene["ClickRing1"].activeInHierarchy);
        Click(new Vector3(-2f, 0f, 3f));
        // The second click uses the second dot and ring pair, and the first pair stays hidden.
        Assert.True(scene["ClickDot2"].activeInHierarchy && scene["ClickRing2"].activeInHierarchy);
        Assert.False(scene["ClickDot1"].activeInHierarchy);
        Host("frames 90");
        Near(new Vector3(-2f, 0f, 3f), Position("AiDa"));
        Assert.Equal(("nomove", "close", 0), (State("AiDaModel"), State("Door 2"), Agent.stateID));
    }

    [Fact]
    public void GoingToACourseWalksToItsIslandAndOpensTheDoor()
    {
        Host("key 1", "key A 5");
        Agent.door[1].Play("openDoor");
        // Here the named course maps to island 1. Its door closes at once and the course list is
        // hidden.
        JosnHelper.GetDataTestList("{\"cloudName\":\"第二门课程\"}");
        Assert.Equal("close", State("Door 1"));
        Assert.False(scene["List"].activeInHierarchy);
        Host("frames 1");
        // One frame later the look object's local offset is back at zero, undoing the five A
        // presses, which had moved it 0.5 along x.
        Near(Vector3.zero, Look.localPosition);
        Host("frames 455");
        // After 455 frames AiDa stands at door 1's point (20, 0, 10). The door is open, the island
        // effect has started and stateID is reset.
        Near(new Vector3(20f, 0f, 10f), Position("AiDa"));
        Assert.Equal(("openDoor", "start", 0), (State("Door 1"), State("Effect 1"), Agent.stateID));
    }

    [Fact]
    public void OpeningADoorGlidesTheCameraWithInputOff()
    {
        // OpenDoorh shows the hint and opens door 3 at once, before any frame runs.
        Agent.OpenDoorh(3);
        Assert.True(scene["Hint"].activeInHierarchy);
        Assert.Equal("openDoor", State("Door 3"));
        Host("button Hint", "key S 30");
        // Pitch starts at 30. Thirty S presses would have raised it to the 60 limit, so the
        // unchanged 30 shows the keys were ignored while the hint was up.
        Assert.Equal(30f, LookObjHelper.m_UpDownTemp);
        Host("frames 31");
        // After 31 frames the glide has ended at zero angles and field of view 60. The hint is
        // hidden and door 0 is open.
        Near(Vector3.zero, Look.eulerAngles);
        Assert.Equal(60f, Fov, 3);
        Assert.False(scene["Hint"].activeInHierarchy);
        Assert.Equal("openDoor", State("Door 0"));
        Host("key S");
        // Input is back on: one S press lifts pitch from 0 to 1.
        Assert.Equal(1f, Pitch, 3);
    }

    [Fact]
    public void KeysTiltPanAndZoomTheCameraUnlessInputIsOff()
    {
        Host("key S 5", "key A 5", "key E 5");
        // Each S adds 1 degree of pitch to the starting 30. Each A moves x by 0.1. Each E lowers
        // the field of view from 50 by 1. Five of each give "35.0 0.5 45.0".
        Assert.Equal("35.0 0.5 45.0", Camera());
        LookObjHelper.SetCanDo(false);
        Host("key S 5", "key D 5", "key Q 5");
        Assert.Equal("35.0 0.5 45.0", Camera());
        LookObjHelper.SetCanDo(true);
        // The rig is yawed by 90 degrees. W then lowers the local pitch from 35 to 34, and the
        // local yaw stays 0 because the rig carries the turn.
        scene["CameraRig"].transform.eulerAngles = new Vector3(0f, 90f, 0f);
        Host("key W");
        Near(new Vector3(34f, 0f, 0f), Look.localEulerAngles);
    }

    /// <summary>
    /// Invariant culture keeps '.' as the decimal mark, so the string compares the same on any
    /// machine. Pitch, pan x and field of view are each given to one decimal.
    /// </summary>
    string Camera() => FormattableString.Invariant($"{Pitch:F1} {Look.position.x:F1} {Fov:F1}");

    [Fact]
    public void HomeAndGlideCallsMoveTheCamera()
    {
        // SetGuiWei takes yaw, pitch and field of view. One frame later the look reads pitch 20,
        // yaw 90 and FOV 40.
        LookObjHelper.SetGuiWei(90f, 20f, 40f);
        Host("frames 1");
        Near(new Vector3(20f, 90f, 0f), Look.localEulerAngles);
        Assert.Equal(40f, Fov);
        Host("key A");
        // A single A press after the call gives offset (0.1, 0, 0), so the call also cleared the
        // pan offset.
        Near(new Vector3(0.1f, 0f, 0f), Look.localPosition);
        LookObjHelper.SetIndex(scene["Sun"], scene["AiDa"]);
        Host("frames 1");
        // Aiming at the sun and AiDa sets the field of view to 18.
        Assert.Equal(18f, Fov);
        LookObjHelper.SetGuiWeiRotate(10f, 45f, 30f, 1f);
        // The twenty S presses fall inside the 12-frame glide. Pitch ends at the glide's 10, not
        // 30, so those presses left no mark.
        Host("key S 20", "frames 12");
        Near(new Vector3(10f, 45f, 0f), Look.localEulerAngles);
        Assert.Equal(30f, Fov);
        Host("key S");
        Assert.Equal(11f, Pitch, 3);
        // Homing takes the pitch from 11 back to 10, the pose the last glide set.
        LookObjHelper.CameraHoming();
        Host("frames 1");
        Assert.Equal(10f, Pitch, 3);
    }

    [Fact]
    public void TouchingUiStopsTheCameraUntilRelease()
    {
        // A touch held on MenuButton stops the keys, so pitch stays 30. After release, three
        // presses give 33.
        Host("touchui MenuButton", "key S 3");
        Assert.Equal(30f, Pitch, 3);
        Host("release", "key S 3");
        Assert.Equal(33f, Pitch, 3);
        // A touch on MaskPanel does not stop the keys, and pitch goes on to 36.
        Host("touchui MaskPanel", "key S 3");
        Assert.Equal(36f, Pitch, 3);
    }

    [Fact]
    public void MenuButtonsToggleAndHighlight()
    {
        Host("button MenuButton");
        // The list starts visible, and one press on MenuButton hides it.
        Assert.False(scene["List"].activeInHierarchy);
        Host("button LittleMapButton", "button 3", "button MenuButton");
        Assert.False(scene["LittleMap"].activeInHierarchy);
        Assert.True(scene["ListPoint 3"].activeInHierarchy);
        Assert.False(scene["ListPoint 0"].activeInHierarchy);
        // Only the chosen list item shows its point. Its text turns green while the others stay
        // grey.
        Assert.Equal(new Color(0.424f, 0.675f, 0.49f), Get<Text>("ListText 3").color);
        Assert.Equal(new Color(0.4f, 0.4f, 0.4f), Get<Text>("ListText 0").color);
    }

    [Fact]
    public void SecondTapOnAnIslandFliesTheCameraThere()
    {
        // A first tap on an island leaves the camera at its home position (0, 10, -20).
        Host("tap Island 3");
        Near(new Vector3(0f, 10f, -20f), Look.position);
        Host("tap Island 3", "frames 61");
        // A second tap on the same island flies the camera 60 along x over 61 frames, to island
        // 3's target. It also sets pitch 16, yaw 192 and FOV 70, and the stored turn values
        // follow.
        Near(new Vector3(60f, 10f, -20f), Look.position);
        Near(new Vector3(16f, 192f, 0f), Look.eulerAngles);
        Assert.Equal((70f, 192f, 16f), (Fov, LookObjHelper.m_LeftRightTemp, LookObjHelper.m_UpDownTemp));
    }

    [Fact]
    public void BackToTheMainIsland()
    {
        // The pan offset from five A presses is gone after returning. The camera sits at home with
        // pitch 20, yaw 192 and FOV 70.
        Host("key A 5", "button BackMainButton", "frames 61");
        Near(new Vector3(0f, 10f, -20f), Look.position);
        Near(new Vector3(20f, 192f, 0f), Look.eulerAngles);
        Assert.Equal(70f, Fov);
        // After a list press, S still tilts from 20 to 21, so input is not left off.
        Host("button 0", "key S");
        Near(new Vector3(21f, 192f, 0f), Look.eulerAngles);
    }

    [Fact]
    public void ChangeSceneCyclesThePanorama()
    {
        string[] seen = Enumerable.Range(0, 4).Select(_ =>
        {
            Host("button ChangeSceneButton");
            return Get<MeshRenderer>("Bg").material.name;
        }).ToArray();
        // Three panoramas cycle from index 0, wrapping back to 0 after 2.
        Assert.Equal(new[] { "Panorama 1", "Panorama 2", "Panorama 0", "Panorama 1" }, seen);
    }

    [Fact]
    public void IslandTargetsKeepTheCameraOffset()
    {
        // Island targets are 20 apart along x and share the offset (0, 10, -20). Island 3 gives x
        // 60 and island 14 gives x 280.
        Near(new Vector3(60f, 10f, -20f), scene.mover.DesPos(3));
        Near(new Vector3(280f, 10f, -20f), scene.mover.GetPos(14));
        scene.mover.MoveTo(2);
        Host("frames 45");
        // The move to island 2's x of 40 is halfway after 45 frames and done after 90.
        Near(new Vector3(20f, 10f, -20f), Look.position);
        Host("frames 45");
        Near(new Vector3(40f, 10f, -20f), Look.position);
    }

    [Fact]
    public void DoorTriggersOpenForThePlayerOnly()
    {
        // Door 0 has never played any state, while door 1 starts in "close".
        Assert.Equal((null, "close"), (State("Door 0"), State("Door 1")));
        scene["AiDa"].transform.position = new Vector3(20f, 0f, 10f);
        Host("frames 1");
        // Placing AiDa on door 1's point opens it within one frame. Moving AiDa away closes it
        // again.
        Assert.Equal("openDoor", State("Door 1"));
        scene["AiDa"].transform.position = Vector3.zero;
        Host("frames 1");
        Assert.Equal("close", State("Door 1"));
        // Any other collider on door 2's point leaves that door closed.
        new GameObject("Crate").AddComponent<Collider>().transform.position = new Vector3(40f, 0f, 10f);
        Host("frames 1");
        Assert.Equal("close", State("Door 2"));
    }

    [Fact]
    public void AnimationEndResetsTheState()
    {
        Agent.stateID = 5;
        // The end-of-animation callback on door trigger 4 resets stateID from 5 to 0.
        Get<onanimationOver>("DoorTrigger 4").OnAniOver();
        Assert.Equal(0, Agent.stateID);
    }

    [Fact]
    public void CameraDriftsAlongItsOwnAxes()
    {
        // With the camera yawed 90 degrees, local right points to world -z and local forward to
        // world +x.
        scene["DriftCamera"].transform.eulerAngles = new Vector3(0f, 90f, 0f);
        Vector3 before = Position("DriftCamera");
        Host("frames 30");
        // The world shift (0.6, 0, -0.3) over 30 frames is a local move of 0.3 right and 0.6
        // forward.
        Near(before + new Vector3(0.6f, 0f, -0.3f), Position("DriftCamera"));
    }

    [Fact]
    public void CloudsDrift()
    {
        Vector3 before = Position("Clouds");
        Host("frames 30");
        // The clouds move by (0.5, 0, 0.2) over 30 frames.
        Near(before + new Vector3(0.5f, 0f, 0.2f), Position("Clouds"));
    }

    [Fact]
    public void SunSpins()
    {
        Vector3 before = scene["Sun"].transform.eulerAngles;
        Host("frames 30");
        // Over 30 frames the sun turns 2 degrees about x and 3 about y.
        Near(before + new Vector3(2f, 3f, 0f), scene["Sun"].transform.eulerAngles);
    }

    [Fact]
    public void OrbiterCirclesItsCentre()
    {
        Vector3 before = Position("Orbiter"), angles = scene["Orbiter"].transform.eulerAngles;
        Host("frames 90");
        // Ninety frames make a quarter turn about the vertical axis through the world origin, so
        // (x, z) becomes (z, -x). The height is held at -4.5.
        Near(new Vector3(before.z, -4.5f, -before.x), Position("Orbiter"));
        // The orbiter's own yaw turns the same 90 degrees, checked to within 0.05.
        Near(angles + new Vector3(0f, 90f, 0f), scene["Orbiter"].transform.eulerAngles, 0.05f);
    }

    [Fact]
    public void FireFlickersSmoothlyWithinItsRange()
    {
        float[] seen = Enumerable.Range(0, 300).Select(_ =>
        {
            Host("frames 1");
            return Get<Light>("FireLight").intensity;
        }).ToArray();
        // All 300 samples stay between 1.5 and 2.5.
        Assert.All(seen, i => Assert.InRange(i, 1.5f, 2.5f));
        // More than 100 distinct values show the light keeps changing.
        Assert.True(seen.Distinct().Count() > 100);
        // No step between frames reaches 0.2, so the flicker is smooth.
        Assert.True(seen.Zip(seen.Skip(1), (a, b) => Math.Abs(a - b)).Max() < 0.2f);
    }

    [Fact]
    public void LittleMapCameraFollowsAiDa()
    {
        Vector3 before = Position("LittleMapCamera");
        scene["AiDa"].transform.position = new Vector3(12f, 0f, 0f);
        Host("frames 1");
        // The map camera starts following AiDa at once: after one frame it has closed 2 of the 12
        // units. After 200 frames it has closed them all.
        Near(before + new Vector3(2f, 0f, 0f), Position("LittleMapCamera"));
        Host("frames 200");
        Near(before + new Vector3(12f, 0f, 0f), Position("LittleMapCamera"));
    }

    [Fact]
    public void TagsAreGivenAndPathsHidden()
    {
        // The mask panel is tagged CullMasks. Ground pieces and the path root are tagged paths.
        Assert.Equal(("CullMasks", "paths", "paths"), (scene["MaskPanel"].tag, scene["Ground 3"].tag, scene["Paths"].tag));
        // The path ground is not rendered.
        Assert.False(Get<MeshRenderer>("Ground 3").enabled);
    }

    [Fact]
    public void TestKeysLoadTheTestDataAndTheInspectorUser()
    {
        Host("key 1");
        // Key 1 loads fifteen numbered test courses.
        Assert.Equal(("第1门课程", "第15门课程"), (Labels[0], Labels[14]));
        Host("key 5");
        // Key 5 loads a set with named entries in some slots.
        Assert.Equal(("第二门课程", "第11门课程"), (Labels[2], Labels[4]));
        Host("key 6", "frames 1");
        Assert.Equal(new[] { "经济学", "会计学", "统计学", "第4门课程" }, Labels.Take(4));
        // After key 6 and one frame the first three seek IDs are 201 to 203, and the later labels
        // keep the earlier numbered names.
        Assert.Equal(new[] { "201", "202", "203" }, Agent.allClick.Take(3).Select(c => c.SeekID));
        // A bare array and a data wrapper both rename label 0 with the given cloudName.
        JosnHelper.GetDataList("[{\"cloudName\":\"物理\",\"cloudId\":\"9\"}]");
        Assert.Equal("物理", Labels[0]);
        JosnHelper.ZiDongJieXi("{\"data\":[{\"cloudName\":\"化学\",\"cloudId\":\"8\"}]}");
        Assert.Equal("化学", Labels[0]);
    }

    [Fact]
    public void NetworkStatusShowsTheNetwork()
    {
        // The constructor set LAN reachability, so the status reads as wifi.
        Assert.Equal("网络wifi", Get<Text>("NetStatusText").text);
        Application.reachability = NetworkReachability.NotReachable;
        // The status text only changes when NetButton is pressed again.
        Host("button NetButton");
        Assert.Equal("网络不可用", Get<Text>("NetStatusText").text);
    }

    [Fact]
    public void ClickProbeLogsTheHitAndTheUi()
    {
        Click(new Vector3(3f, 0f, 2f));
        // A ground click at (3, 0, 2) hits "Ground 0", tagged paths, and logs "11+False" while no
        // UI is under the mouse.
        Assert.Contains("点击的name=Ground 0\n点击的tag=paths\n点击的物体是EventSystem\n点击的物体tag是Untagged\n11+False", Log.Replace("\r", ""));
        // Pointer -1 is the mouse. Putting MenuButton under it turns the logged flag to True.
        EventSystem.current.SetPointerOver(-1, scene["MenuButton"]);
        Host("click 10 10");
        Assert.Contains("11+True", Log);
    }

    [Fact]
    public void FollowerHeadsForItsTarget()
    {
        scene["AiDa"].transform.position = new Vector3(4f, 0f, 0f);
        Host("frames 100");
        // Within 100 frames the follower reaches AiDa's new place at (4, 0, 0).
        Near(new Vector3(4f, 0f, 0f), Position("Follower"));
    }

    [Fact]
    public void TappingTheClickableMovesTheHuman()
    {
        Host("tap Clickable", "frames 30");
        // Tapping the clickable object brings the human to (2, 1, 1) within 30 frames.
        Near(new Vector3(2f, 1f, 1f), Position("Human"));
    }

    [Fact]
    public void KeyASetsTheTestAnimator()
    {
        Animator maliao = Get<Animator>("Maliao");
        maliao.SetBool("Static_b", true);
        Host("key A");
        // One A press clears Static_b and sets Speed_f to 2 and Body_Horizontal_f to 0.5.
        Assert.Equal((false, 2f, 0.5f), (maliao.GetBool("Static_b"), maliao.GetFloat("Speed_f"), maliao.GetFloat("Body_Horizontal_f")));
    }

    [Fact]
    public void UiTouchCheckLogsTouchAndRelease()
    {
        Input.touches = new[] { new Touch { phase = TouchPhase.Stationary } };
        EventSystem.current.SetPointerOver(0, scene["MaskPanel"]);
        // A finger held on MaskPanel, which is tagged CullMasks, does not count as over the game's
        // own UI.
        Assert.False(CheckUIand3Dmodel.CheckOverSelfUI());
        EventSystem.current.SetPointerOver(0, scene["MenuButton"]);
        // Over MenuButton the check logs a touch while the finger is held, and logs a release once
        // the phase is Ended.
        CheckUIand3Dmodel.isPointerOverUI();
        Assert.Contains("当点击UI的时候", Log);
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
        CheckUIand3Dmodel.isPointerOverUI();
        Assert.Contains("当点击UI释放了", Log);
    }

    [Fact]
    public void JsonHelpers()
    {
        // A null course ID gives an empty string, not JSON.
        Assert.Equal(("{\"cloudId\":\"7\"}", ""), (JosnHelper.CreateJson("7"), JosnHelper.CreateJson(null)));
        Assert.Equal("bbb", JosnHelper.GetDataTest(Testjson.TestDataSeven()));
        bool ran = false;
        JosnHelper.GetTokenAndUid(Testjson.TestDataOne(), () => ran = true);
        // GetTokenAndUid sets both globals from the JSON and then runs the callback it is given.
        Assert.Equal(("YOUR_TOKEN", "6948", true), (GlobalData.mToken, GlobalData.mUid, ran));
    }

    /// <summary>
    /// The native side's last iOS message comes back as a pointer to a UTF-8 string.
    /// </summary>
    [DllImport("__Internal")]
    static extern IntPtr LastMessageToIOS();

    [Fact]
    public void MessagesReachTheNativeApps()
    {
        SendAndGetMessage.AndroidSendMessage("a");
        SendAndGetMessage.AnAndIosSendMessage("b");
        SendAndGetMessage.AndroidAndIosSendMeseage("c");
        // On Android all three combined send calls reach the Java side, after the start greeting.
        Assert.Equal(new[] { "UnityEntering", "a", "b", "c" }.Select(m => "AndroidCallBack(" + m + ")"), AndroidJavaObject.received);
        SendAndGetMessage.IOSSendMessage("d");
        Assert.Equal("d", Marshal.PtrToStringUTF8(LastMessageToIOS()));
        Application.platform = RuntimePlatform.IPhonePlayer;
        SendAndGetMessage.AnAndIosSendMessage("e");
        // On iPhone the combined call goes to the iOS side only, so the Android count stays at 4.
        Assert.Equal(("e", 4), (Marshal.PtrToStringUTF8(LastMessageToIOS()), AndroidJavaObject.received.Count));
    }

    [Fact]
    public void OtherAgentCalls()
    {
        Launch();
        // GetAllName puts its own names over the server's labels, so label 10 reads "领导力".
        Agent.GetAllName();
        Assert.Equal(("领导力", "精益生产"), (Labels[10], Labels[14]));
        // GetIndex finds 财务管理 at 3, and an unknown name falls back to 0.
        Assert.Equal((3, 0), (Agent.GetIndex("财务管理"), Agent.GetIndex("物理")));
        Array.ForEach(Agent.door, d => d.Play("openDoor"));
        // CloseAni(5) closes every door except door 5.
        Agent.CloseAni(5);
        Assert.Equal(("close", "openDoor"), (State("Door 0"), State("Door 5")));
        Agent.CloseAllAni();
        Assert.All(Agent.door, d => Assert.Equal("close", d.currentState));
        Agent.testSe();
        // testSe walks AiDa to (-4.4, -0.4, 6.1) within 160 frames.
        Host("frames 160");
        Near(new Vector3(-4.4f, -0.4f, 6.1f), Position("AiDa"));
    }

    [Fact]
    public void SameOrSubclassTest()
    {
        // The check holds both for a subclass and for the same type.
        Assert.True(typeof(IslandClick).IsSameOrSubclassOf(typeof(MonoBehaviour)) && typeof(net).IsSameOrSubclassOf(typeof(net)));
        Assert.False(typeof(MonoBehaviour).IsSameOrSubclassOf(typeof(IslandClick)));
    }
}
