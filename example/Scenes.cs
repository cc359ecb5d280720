// The three scenes that the scripts load, built in code in place of scene files: the plainest
// objects that the scripts' fields and look-ups need. Each piece of art is a blank placeholder named
// after the field that holds it (an object that holds a script, after the script's class), and each
// sound an AudioClip named after its field.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Build while loading is set, so no script's Awake runs until
/// every field below has been filled.
/// </summary>
public static class Scenes
{
    /// <summary>Each level's triggers in driving order, one stop marker each.</summary>
    public static readonly string[][] Routes =
    {
        new[] { "Level1_Stop1", "Level1_Drop" },
        new[] { "Level2_Stop1", "Level2_Stop2", "Level2_Drop" },
        new[] { "Level3_Drop1", "Level3_Drop2" },
        new[] { "Level4_Stop1", "Level4_Refill", "Level4_Drop" },
        new[] { "Level5_Stop1", "Level5_Drop", "Parking" },
        new[] { "Level6_Stop1", "Level6_Refill", "Level6_Drop" },
        new[] { "Level7_Stop1", "Level7_Drop" },
        new[] { "Level8_Stop1", "Level8_Drop", "Level8_Refill", "Level8_Park" },
    };

    /// <summary>
    /// MarkerFields[n - 1] is the exact VehicleController field that holds level n's markers, with
    /// case as written, since City sets it by name.
    /// </summary>
    static readonly string[] MarkerFields =
    {
        "L1_Bus_stop", "L2_Bus_stop", "L3_Bus_Stop", "L4_Bus_Stop", "L5_Bus_Stop", "L6_Bus_Stop", "L7_Bus_Stop", "L8_Bus_Stop",
    };

    /// <summary>
    /// Must run before the first SceneManager.LoadScene, since Engine.LoadScene refuses a name that
    /// was never added.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Main_Menu", MainMenu);
        Engine.AddScene("LevelSelection_sir", LevelSelectionScene);
        Engine.AddScene("RCC City", City);
    }

    /// <summary>
    /// The types are handed to the GameObject constructor as the components of the new object.
    /// </summary>
    static GameObject Go(string name, params Type[] parts) { return new GameObject(name, parts); }

    /// <summary>
    /// Returns the same object so calls chain, as in Go(name).In(parent).Off().
    /// </summary>
    static GameObject In(this GameObject go, GameObject parent)
    {
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// An object switched off during the build gets no Awake until something activates it.
    /// </summary>
    static GameObject Off(this GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject MainCamera(string name)
    {
        GameObject cam = Go(name, typeof(Camera), typeof(AudioSource));
        // The tag lets Camera.main find this camera while its object is active and the Camera
        // enabled.
        cam.tag = "MainCamera";
        return cam;
    }

    /// <summary>A group of three walking children.</summary>
    static GameObject Walkers(string name, GameObject parent)
    {
        // The group starts inactive; its children Child0 to Child2 each carry an Animator for the
        // walk.
        GameObject group = Go(name).In(parent).Off();
        for (int i = 0; i < 3; i++)
            Go("Child" + i, typeof(Animator)).In(group);
        return group;
    }

    static void MainMenu()
    {
        MainMenuScript menu = Go("MainMenuScript", typeof(AudioSource), typeof(MainMenuScript)).GetComponent<MainMenuScript>();
        // The loading image starts hidden.
        menu.Load_Image = Go("Load_Image").Off();
        menu.PlayAnim = Go("PlayAnim", typeof(Animation));
        menu.MainCam = MainCamera("MainCam");
        menu.buttonsound = new AudioClip("buttonsound");
        menu.Pausesound = new AudioClip("Pausesound");
    }

    static void LevelSelectionScene()
    {
        LevelSelection selection = Go("LevelSelection", typeof(LevelSelection)).GetComponent<LevelSelection>();
        // Index i holds the button of level i + 1, for eight levels.
        selection.Level = new GameObject[8];
        selection.locks = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            selection.Level[i] = Go("Level[" + i + "]", typeof(Image));
            // Child 0 of each level button is its lock.
            selection.locks[i] = Go("locks[" + i + "]").In(selection.Level[i]);
        }
        selection.Loading = Go("Loading").Off();
        selection.Back = Go("Back", typeof(Animation));
        selection.butsound = new AudioClip("butsound");
        // This camera is stored in no field; it exists so that Camera.main finds one in this
        // scene.
        MainCamera("Main Camera");
    }

    static void City()
    {
        LevelManage lm = Go("LevelManage", typeof(AudioSource), typeof(LevelManage)).GetComponent<LevelManage>();
        // The Bus carries the Collider that the host's enter, exit and hit commands use.
        GameObject bus = Go("Bus", typeof(Rigidbody), typeof(Collider), typeof(Renderer), typeof(RCC_CameraConfig), typeof(VehicleController));
        // The traffic car's SensorTags below name this same tag.
        bus.tag = "Bus_Cube";
        // The box sits 1.5 above the pivot, 2.5 wide, 3 tall and 10 long; Renderer.bounds moves
        // its centre to the bus's position.
        bus.GetComponent<Renderer>().localBounds = new Bounds(new Vector3(0, 1.5f, 0), new Vector3(2.5f, 3, 10));
        // Below 1, so that the config's Awake lifts it.
        bus.GetComponent<RCC_CameraConfig>().height = 0.5f;
        VehicleController vc = bus.GetComponent<VehicleController>();
        // Doors, seats and speaker are children of the bus.
        Go("Doors", typeof(AudioSource), typeof(Animation)).In(bus);
        GameObject seats = Go("Seats").In(bus);
        Go("Speaker", typeof(AudioSource)).In(bus);

        GameObject cam = MainCamera("RCC_Camera");
        cam.AddComponent<RCC_Camera>();
        lm.Bus = bus;
        // One camera object is shared by LevelManage, VehicleController and SoundManager;
        // RCC_Camera follows only once its playerCar is set elsewhere.
        lm.RCcCamera = vc.rccCam = cam;
        vc.Internal_camera = Go("Internal_camera", typeof(Camera)).Off().GetComponent<Camera>();
        // Both scripts hold the same UI_Hide object, so either one showing it shows it for both.
        lm.UI_Hide = vc.UI_Hide = Go("UI_Hide").Off();
        lm.Level_Complete_Dialogbox = Go("Level_Complete_Dialogbox").Off();
        lm.Level_Complete_Image = Go("Level_Complete_Image").Off();
        lm.Pause_Dialouge_Box = Go("Pause_Dialouge_Box", typeof(Animation)).Off();
        lm.Level_Field = Go("Level_Field").Off();
        lm.Message_box = Go("Message_box", typeof(AudioSource)).Off();
        // The message text and its back button sit inside Message_box, so they are active only
        // while the box is.
        lm.messageText = Go("messageText", typeof(Text)).In(lm.Message_box).GetComponent<Text>();
        lm.Message_Back = Go("Message_Back", typeof(Animation)).In(lm.Message_box);
        lm.Level_strt_UIMask = Go("Level_strt_UIMask").Off();
        lm.LevelCompleteSound = new AudioClip("LevelCompleteSound");
        lm.LevelFieldSound = new AudioClip("LevelFieldSound");
        lm.Pausesound = new AudioClip("Pausesound");
        lm.Buttonsound = new AudioClip("Buttonsound");
        lm.typeWriter = new AudioClip("typeWriter");

        lm.Levels = new GameObject[8];
        lm.Level_start_point = new GameObject[8];
        // Levels are numbered 1 to 8 in names and 0 to 7 in the arrays.
        for (int n = 1; n <= 8; n++)
        {
            GameObject level = lm.Levels[n - 1] = Go("Level" + n).Off();
            GameObject start = lm.Level_start_point[n - 1] = Go("Level_start_point[" + (n - 1) + "]").In(level);
            // Each start point gets its own place and heading: level 3 starts at (300, 0, 0),
            // turned 135 degrees.
            start.transform.position = new Vector3(100 * n, 0, 0);
            start.transform.rotation = Quaternion.Euler(0, 45 * n, 0);
            string[] route = Routes[n - 1];
            GameObject[] markers = new GameObject[route.Length];
            for (int k = 0; k < route.Length; k++)
            {
                // Child 1 goes when the stop is reached, and the next marker shows.
                markers[k] = Go(MarkerFields[n - 1] + "[" + k + "]").In(level);
                Go("Arrow").In(markers[k]);
                Go("Ring").In(markers[k]);
                // Only the first marker of each route starts active.
                markers[k].SetActive(k == 0);
                // Each trigger is a child of its level, so it is active only while that level
                // object is.
                Go(route[k], typeof(Collider)).In(level).tag = route[k];
            }
            // GetField finds public fields only, so each name in MarkerFields must be a public
            // field of VehicleController.
            typeof(VehicleController).GetField(MarkerFields[n - 1]).SetValue(vc, markers);
        }

        // The children waiting at the first stops, the groups that walk in or out, and the seated
        // copies in the bus.
        GameObject[] levels = lm.Levels;
        // These waiting children are active themselves but sit inside inactive level objects.
        vc.L1_FirstStop_Hide_Person = Go("L1_FirstStop_Hide_Person").In(levels[0]);
        vc.L2_FirstStop_Hide_Person = Go("L2_FirstStop_Hide_Person").In(levels[1]);
        vc.L2_SecondStop_Hide_Person = Go("L2_SecondStop_Hide_Person").In(levels[1]);
        vc.L4_FirstStop_Hide_Person = Go("L4_FirstStop_Hide_Person").In(levels[3]);
        vc.L5_FirstStop_Hide_Person = Go("L5_FirstStop_Hide_Person").In(levels[4]);
        vc.L6_FirstStop_Hide_Person = Go("L6_FirstStop_Hide_Person").In(levels[5]);
        vc.L7_FirstStop_Hide_Person = Go("L7_FirstStop_Hide_Person").In(levels[6]);
        vc.L8_FirstStop_Hide_Person = Go("L8_FirstStop_Hide_Person").In(levels[7]);
        vc.L1_FirstStop_Bus_child = Walkers("L1_FirstStop_Bus_child", levels[0]);
        // The second stop of level 2 and the drops of level 3 have two walking groups each, the
        // others one.
        vc.L2_SecondStop_Bus_Child = new[] { Walkers("L2_SecondStop_Bus_Child[0]", levels[1]), Walkers("L2_SecondStop_Bus_Child[1]", levels[1]) };
        vc.L3_Drop_Person_Hide = new[] { Walkers("L3_Drop_Person_Hide[0]", levels[2]), Walkers("L3_Drop_Person_Hide[1]", levels[2]) };
        vc.L4_FirstStop_Bus_Child = Walkers("L4_FirstStop_Bus_Child", levels[3]);
        vc.L5_FirstStop_Bus_Child = Walkers("L5_FirstStop_Bus_Child", levels[4]);
        vc.L6_FirstStop_Bus_Child = Walkers("L6_FirstStop_Bus_Child", levels[5]);
        vc.L7_FirstStop_Bus_Child = Walkers("L7_FirstStop_Bus_Child", levels[6]);
        vc.L8_FirstStop_Bus_Child = Walkers("L8_FirstStop_Bus_Child", levels[7]);
        // This group and the seated copies hang under Seats, so they move with the bus.
        vc.Drop_Person_Hide = Walkers("Drop_Person_Hide", seats);
        vc.L1_Sit_Person = Go("L1_Sit_Person").In(seats).Off();
        vc.L2_Sit_Person = Go("L2_Sit_Person").In(seats).Off();
        vc.L4_Sit_Person = Go("L4_Sit_Person").In(seats).Off();
        vc.L5_Sit_Person = Go("L5_Sit_Person").In(seats).Off();
        vc.L6_Sit_Person = Go("L6_Sit_Person").In(seats).Off();
        vc.L7_Sit_Person = Go("L7_Sit_Person").In(seats).Off();
        vc.L8_Sit_Person = Go("L8_Sit_Person").In(seats).Off();

        vc.Fadein = Go("Fadein", typeof(Animation)).Off();
        vc.img = Go("img", typeof(Image));
        vc.Petrol_fill_image = Go("Petrol_fill_image", typeof(Image)).Off().GetComponent<Image>();
        // Zero makes the fuel image start empty.
        vc.Petrol_fill_image.fillAmount = 0;
        vc.Byesound = new AudioClip("Byesound");
        vc.busdoorsound = new AudioClip("busdoorsound");
        vc.Barrier = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Barrier[i] holds the animation that opens barrier i. Its trigger is a separate
            // object, Barrier0 to Barrier2, tagged with its own name.
            vc.Barrier[i] = Go("Barrier[" + i + "]", typeof(Animation));
            Go("Barrier" + i, typeof(Collider)).tag = "Barrier" + i;
        }

        Image_Timer fuel = Go("Image_Timer", typeof(Image_Timer)).GetComponent<Image_Timer>();
        fuel.Time_Image = Go("Time_Image", typeof(Image)).GetComponent<Image>();
        fuel.Fuel_Filler = Go("Fuel_Filler", typeof(Image)).GetComponent<Image>();
        // The fuel gauge starts half full.
        fuel.Fuel_Filler.fillAmount = 0.5f;

        timer countdown = Go("timer", typeof(timer)).GetComponent<timer>();
        countdown.timeBar = Go("timeBar", typeof(Image)).GetComponent<Image>();
        countdown.timeText = Go("timeText", typeof(Text)).GetComponent<Text>();
        // The countdown starts from 5 minutes, with check already true.
        countdown.minutes = 5;
        countdown.check = true;

        SoundManager sound = Go("SoundManager", typeof(SoundManager)).GetComponent<SoundManager>();
        sound.Horn = Go("Horn", typeof(AudioSource));
        sound.hornsound = new AudioClip("hornsound");
        sound.RccCam = cam;

        // Both control scripts drive the same buttons, through one RCC_MobileButtons.
        Go("RCC_MobileButtons", typeof(RCC_MobileButtons));
        CustomControls controls = Go("CustomControls", typeof(CustomControls)).GetComponent<CustomControls>();
        Custom_Change_Controller change = Go("Custom_Change_Controller", typeof(Custom_Change_Controller)).GetComponent<Custom_Change_Controller>();
        // Both control scripts hold the same button objects; tilt and left/right move start
        // hidden.
        controls.SteeringButton = change.SteeringButton = Go("SteeringButton");
        controls.LeftRightButton = change.LeftRightButton = Go("LeftRightButton");
        controls.MobileTiltButton = change.MobileTiltButton = Go("MobileTiltButton").Off();
        controls.LeftMove = change.LeftMove = Go("LeftMove").Off();
        controls.RightMove = change.RightMove = Go("RightMove").Off();

        Go("S_TrafficManager", typeof(S_TrafficManager));
        GameObject path = Go("TrafficPath");
        // Four nodes form a square loop 20 units from the origin, in child order Node0 to Node3.
        Vector3[] nodes = { new Vector3(0, 0, -20), new Vector3(20, 0, 0), new Vector3(0, 0, 20), new Vector3(-20, 0, 0) };
        for (int i = 0; i < nodes.Length; i++)
            Go("Node" + i).In(path).transform.position = nodes[i];
        GameObject car = Go("TrafficCar", typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(S_Traffic_CarController));
        car.tag = "Traffic";
        // The car starts 10 units beyond Node0, which is its start node.
        car.transform.position = new Vector3(0, 0, -30);
        S_Traffic_CarController traffic = car.GetComponent<S_Traffic_CarController>();
        traffic.SensorTags.Add("Bus_Cube");
        traffic.path = path.transform;
        traffic.startNode = path.transform.GetChild(0);
        traffic.trafficHorn = new AudioClip("trafficHorn");
        traffic.hitAlarm = new AudioClip("hitAlarm");
        // Each wheel has a WheelCollider child and, separately, a plain transform for the visible
        // wheel.
        traffic.FL_Wheel = Go("FL_Wheel", typeof(WheelCollider)).In(car).GetComponent<WheelCollider>();
        traffic.FR_Wheel = Go("FR_Wheel", typeof(WheelCollider)).In(car).GetComponent<WheelCollider>();
        traffic.BL_Wheel = Go("BL_Wheel", typeof(WheelCollider)).In(car).GetComponent<WheelCollider>();
        traffic.BR_Wheel = Go("BR_Wheel", typeof(WheelCollider)).In(car).GetComponent<WheelCollider>();
        traffic.wheel_FL = Go("wheel_FL").In(car).transform;
        traffic.wheel_FR = Go("wheel_FR").In(car).transform;
        traffic.wheel_BL = Go("wheel_BL").In(car).transform;
        traffic.wheel_BR = Go("wheel_BR").In(car).transform;

        // The gate is tagged Player, not Bus_Cube.
        Go("Gate", typeof(Collider), typeof(rotateOther)).tag = "Player";
        Go("childWalk", typeof(Animator), typeof(childWalk));

        // The map is 200 by 150 and its arrow 20 by 20, both as RectTransform sizes.
        GameObject map = Go("InnerMap", typeof(RectTransform), typeof(Image), typeof(InnerMap));
        ((RectTransform)map.transform).sizeDelta = new Vector2(200, 150);
        GameObject arrow = Go("MapArrow", typeof(RectTransform), typeof(Image), typeof(MapArrow)).In(map);
        ((RectTransform)arrow.transform).sizeDelta = new Vector2(20, 20);
    }
}
