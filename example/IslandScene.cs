// Builds the island map scene from the project's own scripts, with their inspector fields wired
// as the Unity scene would hold them. The host plays it; the tests play the same scene.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Constructing one instance builds every object and wires every field at once; after that the
/// scene is reached through the four public handles or through the name indexer, which reads the
/// objects dictionary that Make fills.
/// </summary>
public class IslandScene
{
    /// <summary>
    /// Sets the length of mover.islands and of all six per-island arrays on agent, and the loop
    /// count, so changing it here keeps them in step.
    /// </summary>
    const int IslandCount = 15;

    /// <summary>
    /// Make stores each object under its name and overwrites an earlier entry with the same name,
    /// so only the last object of a repeated name can be found.
    /// </summary>
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public readonly MyNavmeshAgent agent;
    public readonly LookObjHelper look;
    public readonly Camera mainCamera;
    public readonly tests mover;

    public IslandScene(string courseServerUrl)
    {
        net courseList = Make("net").AddComponent<net>();
        // Null leaves baseurl at the value the component starts with; Program passes null when it
        // gets no command-line argument.
        if (courseServerUrl != null) courseList.baseurl = courseServerUrl;
        Make("EventSystem").AddComponent<EventSystem>();

        // The camera rig: the yaw and pitch turn LookObj, the camera sits two levels under it.
        GameObject rig = Make("CameraRig", null, 0f, 10f, -20f);
        look = Make("LookObj", rig).AddComponent<LookObjHelper>();
        // LookObjHelper.Start reads this local pitch, the yaw of 0 and the field of view of 50 set
        // below as its home view.
        look.transform.localEulerAngles = new Vector3(30f, 0f, 0f);
        // LookObjHelper.Start finds the camera by the path "CameraCtr(UPDown)" then "Main Camera",
        // so these two names must stay exactly as written.
        GameObject upDown = Make("CameraCtr(UPDown)", look.gameObject);
        mainCamera = Make("Main Camera", upDown).AddComponent<Camera>();
        mainCamera.fieldOfView = 50f;
        look.m_LeftRight = look.gameObject;
        look.m_UpDown = upDown;
        look.m_Camera = mainCamera.gameObject;
        // With moveBounds left at its default 0.1, each sideways step moves 0.1, and the limits of
        // -3 and 3 stop it after about 30 steps either way from the centre.
        look.m_FuDu = 1f;
        // Limits are checked before a step of 1, so from the home pitch of 30 the pitch can reach
        // 9 or 61, and from the field of view of 50 it can reach 19 or 81.
        look.m_MixDown = 10f;
        look.m_MaxUp = 60f;
        look.m_Mixjin = 20f;
        look.m_MaxYuan = 80f;
        look.leftBound = -3f;
        look.rightBound = 3f;

        GameObject aiDa = Make("AiDa");
        aiDa.tag = "player";
        aiDa.AddComponent<Collider>().size = new Vector3(1f, 2f, 1f);
        agent = aiDa.AddComponent<MyNavmeshAgent>();
        agent.agent = aiDa.AddComponent<NavMeshAgent>();
        agent.MaliaoAni = Make("AiDaModel", aiDa).AddComponent<Animator>();
        agent.sheXianCam = mainCamera;

        GameObject canvas = Make("Canvas");
        CoreCtr core = canvas.AddComponent<CoreCtr>();
        core.littleMap = Make("LittleMap", canvas);
        core.littleMapBtn = Make("LittleMapButton", canvas).AddComponent<Button>();
        core.mButton = Make("MenuButton", canvas).AddComponent<Button>();
        // Both components share one list object.
        core.list = agent.list = Make("List", canvas);
        // The loop puts one menu item per island under Contents.
        core.Contents = Make("Contents", core.list);
        Make("MaskPanel", canvas);
        ChangeTags tagger = Make("TagSetter").AddComponent<ChangeTags>();
        // MaskPanel is read back through the dictionary, so it must be made on the line before.
        tagger.tagObjs = new[] { objects["MaskPanel"] };
        tagger.tags = new[] { "CullMasks" };

        agent.HintWenZi = Make("Hint", canvas);
        // The hint's click always passes 0, whichever island is near.
        agent.HintWenZi.AddComponent<Button>().onClick.AddListener(() => agent.OpenDoorh(0));
        agent.heidianpos = Make("ClickDot1");
        // Dot deactivates its holder first, so both click dots start hidden, and Ring does the
        // same for both click rings.
        agent.heidianAni = Dot("Dot1", agent.heidianpos);
        agent.guangQuan = Ring("ClickRing1", canvas);
        agent.heidianpos2 = Make("ClickDot2");
        agent.heidianAni2 = Dot("Dot2", agent.heidianpos2);
        agent.guangQuan2 = Ring("ClickRing2", canvas);

        mover = Make("CameraMover").AddComponent<tests>();
        mover.Cam = look.gameObject;
        mover.mycam = mainCamera;
        mover.ChangeScene = Make("ChangeSceneButton", canvas).AddComponent<Button>();
        mover.BackMainIslands = Make("BackMainButton", canvas).AddComponent<Button>();
        mover.Bg = Make("Bg");
        // Bg starts with the first of the three materials.
        mover.AllQuanJMat = new[] { new Material { name = "Panorama 0" }, new Material { name = "Panorama 1" }, new Material { name = "Panorama 2" } };
        mover.Bg.AddComponent<MeshRenderer>().material = mover.AllQuanJMat[0];
        mover.parent = Make("Islands");
        mover.islands = new Transform[IslandCount];

        GameObject paths = Make("Paths");
        obstacleDispear ground = paths.AddComponent<obstacleDispear>();
        // Its objParent is the same Islands parent the islands are made under.
        ground.objParent = mover.parent;

        // Each array is filled by index in the loop, so index i in every array refers to island i.
        agent.allDespos = new Transform[IslandCount];
        agent.allDesposTwo = new Transform[IslandCount];
        agent.allText = new Text[IslandCount];
        agent.allClick = new ClickYuanDianEvs[IslandCount];
        agent.door = new Animator[IslandCount];
        agent.TeXiao2 = new GameObject[IslandCount];
        for (int i = 0; i < IslandCount; i++)
        {
            // Island i stands at x = 20 i; its door at z = 11, with the door's trigger around z = 10.
            GameObject island = Make("Island " + i, mover.parent, 20f * i);
            mover.islands[i] = island.transform;
            IslandClick click = island.AddComponent<IslandClick>();
            click.indexs = i;
            click.myTests = mover;
            // Tiles are 20 wide and 20 apart, so neighbours meet edge to edge; each spans local z
            // from -15 to 25 around its centre at 5.
            GameObject tile = Make("Ground " + i, paths, 20f * i, -0.5f, 5f);
            tile.AddComponent<Collider>().size = new Vector3(20f, 1f, 40f);
            tile.AddComponent<MeshRenderer>();

            agent.door[i] = Make("Door " + i, island, 0f, 1f, 11f).AddComponent<Animator>();
            // Island 0's trigger has its own name, so scene["DoorTrigger 0"] does not exist and
            // lookups must use the name as written.
            GameObject trigger = Make(i == 0 ? "mainIsland——1" : "DoorTrigger " + i, island, 0f, 1.5f, 10f);
            Collider box = trigger.AddComponent<Collider>();
            box.size = new Vector3(4f, 2f, 4f);
            // The 4 by 4 box centred at z 10 spans z 8 to 12, taking in the door at 11 and the
            // Spot at 10.
            box.isTrigger = true;
            IslandEnterNew enter = trigger.AddComponent<IslandEnterNew>();
            enter.index = i;
            // Each trigger gets the door animator of its own island.
            enter.myAni = agent.door[i];
            trigger.AddComponent<onanimationOver>();

            GameObject effect = Make("Effect " + i, island, 0f, 2f, 12f);
            effect.AddComponent<Animator>();
            // TeXiao2 lies two levels under Effect, each at local zero, so it shares Effect's
            // position of (0, 2, 12) on the island.
            agent.TeXiao2[i] = Make("TeXiao2 " + i, Make("Glow " + i, effect));
            agent.allDespos[i] = Make("Spot " + i, island, 0f, 0f, 10f).transform;
            agent.allDesposTwo[i] = Make("NearSpot " + i, island, 0f, 0f, 5f).transform;

            GameObject label = Make("Label " + i, canvas);
            agent.allText[i] = label.AddComponent<Text>();
            agent.allText[i].text = "Island " + i;
            label.AddComponent<Button>();
            agent.allClick[i] = label.AddComponent<ClickYuanDianEvs>();
            agent.allClick[i].SeekIndex = i;

            // The menu list: Button i with its Text first and its point third.
            int index = i;
            // Items are named by bare index, so scene["3"] is the list item that seeks island 3.
            GameObject item = Make(i.ToString(), core.Contents);
            item.AddComponent<Button>().onClick.AddListener(() => agent.SeekRoad(index));
            Make("ListText " + i, item).AddComponent<Text>().text = "Island " + i;
            Make("ListIcon " + i, item);
            Make("ListPoint " + i, item);
        }

        CloudsControl clouds = Make("Clouds", null, 0f, 15f, 0f).AddComponent<CloudsControl>();
        clouds.cloudsMoveSpeed_x = 0.5f;
        clouds.cloudsMoveSpeed_z = 0.2f;
        SunControl sun = Make("Sun", null, 0f, 50f, 0f).AddComponent<SunControl>();
        sun.sunRotationSpeed_x = 2f;
        sun.sunRotationSpeed_y = 3f;
        Make("Orbiter", null, 10f, -4.5f, 0f).AddComponent<RotateAround>().rotationSpeed = 30f;
        GameObject fire = Make("FireLight", null, 5f, 1f, 3f);
        fire.AddComponent<Light>();
        fire.AddComponent<FireLightControl>();
        GameObject drift = Make("DriftCamera", null, 0f, 20f, -30f);
        drift.AddComponent<Camera>();
        CameraControl driftControl = drift.AddComponent<CameraControl>();
        driftControl.cameraMoveSpeed_x = 0.3f;
        driftControl.cameraMoveSpeed_z = 0.6f;
        GameObject littleMapCamera = Make("LittleMapCamera", null, 0f, 40f, -5f);
        littleMapCamera.AddComponent<Camera>();
        // The little-map camera is given AiDa's transform, the same one NavTest gets below.
        littleMapCamera.AddComponent<CameraFollowing>().player = aiDa.transform;

        // TestData gets the same net instance as the scene, so a baseurl set from the command line
        // applies to both.
        Make("TestData").AddComponent<testJasonData>().mynet = courseList;
        GameObject maliao = Make("Maliao");
        maliao.AddComponent<testmaliao>().MaliaoAni = maliao.AddComponent<Animator>();
        Make("RayProbe").AddComponent<shexianceshi>().sheXianCam = mainCamera;
        ssswww status = Make("NetStatus").AddComponent<ssswww>();
        status.ss = Make("NetStatusText", canvas).AddComponent<Text>();
        status.ss2 = Make("NetCountText", canvas).AddComponent<Text>();
        Make("NetButton", canvas).AddComponent<Button>().onClick.AddListener(status.bt);
        GameObject follower = Make("Follower", null, -5f, 0f, -5f);
        follower.AddComponent<NavMeshAgent>();
        follower.AddComponent<NavTest>().target = aiDa.transform;
        // Human is made inline and handed straight to the Clickable component.
        Make("Clickable", null, 0f, 0f, -3f).AddComponent<clickhahah>().human = Make("Human", null, 0f, 0f, -5f);
    }

    /// <summary>
    /// Any object of the scene by name, active or not.
    /// </summary>
    public GameObject this[string name] => objects[name];

    /// <summary>
    /// Sets local position and a zero local rotation; with no parent the object is at the root, so
    /// the position is also its world position.
    /// </summary>
    GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject made = new GameObject(name);
        if (parent != null) made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        made.transform.localEulerAngles = Vector3.zero;
        objects[name] = made;
        return made;
    }

    /// <summary>
    /// The dot itself stays active but is hidden by its inactive holder; its material is named
    /// after the dot, so Show prints that name.
    /// </summary>
    MeshRenderer Dot(string name, GameObject holder)
    {
        holder.SetActive(false);
        MeshRenderer dot = Make(name, holder).AddComponent<MeshRenderer>();
        dot.material = new Material { name = name };
        return dot;
    }

    /// <summary>
    /// Only the ring object is deactivated; the canvas stays active.
    /// </summary>
    Image Ring(string name, GameObject canvas)
    {
        GameObject ring = Make(name, canvas);
        ring.SetActive(false);
        return ring.AddComponent<Image>();
    }
}
