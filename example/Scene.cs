using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the PlayOne scene file would hold, built on the engine stand-in. The tests build the same scene.
/// </summary>
public static class Scene
{
    public static NewGameManager game;
    public static NewAcceptButtonScript accept;
    public static PlayManager play;
    public static UIAnimation ui;
    public static MissionButtonScript[] jobButtons = new MissionButtonScript[2];
    public static Text[] details = new Text[4];
    public static GameObject truck;
    public static Collider[] wheels = new Collider[4];
    public static MissionSelectTrigger cityStop;
    public static TrailerManager pickup;
    public static RCCCamManager cameras;
    public static Camera viewCamera;
    public static MirrorCameraScript mirrorCamera;
    public static ScreenAdaptor adaptor;

    static Transform root;

    public static void Build(string sceneName = "PlayOne")
    {
        Host.Reset();
        SceneManager.LoadScene(sceneName);
        var scene = new GameObject("Scene");
        scene.SetActive(false);
        root = scene.transform;

        game = Add<NewGameManager>("GameManager");
        game._gmMissionsLevels = new[]
        {
            City(Job("Timber run", 500, "Harbour", "Logs", "12 km", "8 min"), Job("Milk round", 350, "Dairy", "Milk", "7 km", "5 min")),
            City(Job("Steel haul", 900, "Foundry", "Steel", "30 km", "20 min"), Job("School trip", 600, "Museum", "Pupils", "18 km", "12 min"))
        };
        string[] detailTags = { "Destination", "Product", "distance", "timetex" };
        for (int i = 0; i < 4; i++)
        {
            details[i] = Add<Text>(detailTags[i]);
            details[i].gameObject.tag = detailTags[i];
        }
        accept = Add<NewAcceptButtonScript>("AcceptButton");
        for (int i = 0; i < jobButtons.Length; i++)
        {
            var button = Add<Button>("Job" + i);
            var job = jobButtons[i] = button.gameObject.AddComponent<MissionButtonScript>();
            job._shipmentTitles = Add<Text>("Title", button.transform);
            job._costs = Add<Text>("Pay", button.transform);
            job.StartText = Add<Text>("Start", button.transform);
            job.LockImage = Add<Image>("Lock", button.transform);
            job.SelectImage = button.gameObject.AddComponent<Image>();
            job.Lock = new Sprite { name = "Lock" };
            job.UnLock = new Sprite { name = "UnLock" };
            job.missionkey = i + 1;
            job._missionIndex = i;
            job._currentCity = 1;
            button.onClick.AddListener(job.OnClickFunction);
        }

        play = Add<PlayManager>("PlayManager");
        play.ExitPanel = Make("ExitPanel", false);
        play.CompletePanel = Make("CompletePanel", false);
        play.JobPanel = Make("JobPanel", false);
        play.TimeOutPanel = Make("TimeOutPanel", false);
        play.SettingPanel = Make("SettingPanel", false);
        play.StorePanel = Make("StorePanel", false);
        play.InfoPanel = Make("InfoPanel", false);
        play.PausePanel = Make("PausePanel", false);
        play.CityMapPanel = Make("CityMapPanel", false);
        play.MiniMap = Make("MiniMap");
        play.PlayPanel = Make("PlayPanel");
        play.MinMapObj = Make("MinMapObj");
        play.playUIs = new[] { Make("Steering") };
        play.Panels = new[] { play.StorePanel, play.PlayPanel, play.CityMapPanel };
        play.PassangerNum = new GameObject[5];

        truck = Make("Truck");
        truck.tag = "mainTruck";
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<Collider>();
        var onTruck = truck.AddComponent<ManagerOnTruck>();
        onTruck.Follow = Add<Collider>("Follow", truck.transform, new Vector3(-1f, 0f, 0f)).gameObject;
        var seat = Add<TriggerNext>("Seat", truck.transform, new Vector3(0f, 1f, 1f));
        seat.gameObject.AddComponent<Collider>();
        seat.ClipTrigg = 4;
        var door = onTruck.Follow.AddComponent<TriggerNext>();
        door.ClipTrigg = 3;
        door.Next = seat.gameObject;
        onTruck.FollowDrop = Make("FollowDrop", true, truck.transform, new Vector3(-4f, 0f, 0f));
        onTruck.FollowDrop1 = Make("FollowDrop1", true, truck.transform, new Vector3(-4f, 0f, 2f));
        for (int i = 0; i < wheels.Length; i++)
        {
            wheels[i] = Add<Collider>("Wheel" + i, truck.transform);
            wheels[i].gameObject.tag = "WheelObj";
        }
        play.Trailers = new[] { Make("Box trailer", false, truck.transform), Make("Tanker trailer", false, truck.transform) };
        play.playerIns = truck;

        cameras = Add<RCCCamManager>("Cameras");
        cameras.DriveCamera = Make("DriveCamera", true, cameras.transform);
        cameras.PassangerCam = Make("PassangerCamera", false, cameras.transform);
        viewCamera = cameras.DriveCamera.AddComponent<Camera>();
        viewCamera.transform.position = new Vector3(0f, 2f, 0f);
        var passengerView = cameras.PassangerCam.AddComponent<Camera>().transform;
        passengerView.position = new Vector3(3f, 1f, 1f);
        passengerView.rotation = Quaternion.LookRotation(new Vector3(1f, 0f, 1f), Vector3.up);

        cityStop = Add<MissionSelectTrigger>("CityStop");
        cityStop._currentCityIndex = 1;

        pickup = Add<TrailerManager>("Pickup", root, new Vector3(0f, 0f, 40f));
        pickup.CurrentTrailer = 1;
        var pickupZone = Add<SelectTrailerTriggerScript>("PickupZone", pickup.transform);
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var passenger = Add<SObjController>("Passenger", prefabs.transform);
        passenger.gameObject.AddComponent<SinglePlayer>();
        passenger.gameObject.AddComponent<Collider>();
        pickupZone.Passanger = new[] { passenger.gameObject };
        pickupZone.SpawnPoint = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            pickupZone.SpawnPoint[i] = Make("Spawn" + i, true, pickup.transform, new Vector3(10f, 0f, 2f * i));
        }

        ui = Add<UIAnimation>("UI");
        ui.FadePanel = Tween("FadePanel");
        ui.FadePanelReverce = Tween("FadePanelReverce");
        ui.FadeSettingPanel = Tween("FadeSettingPanel", false);
        ui.FadeSettingPanel.hasOnComplete = true;
        ui.InfoPanel = Tween("InfoTween");
        ui.Store = new[] { Tween("StoreTween") };
        ui.HomePage = new[] { Tween("HomePageTween") };
        ui.SettingsPage = new[] { Tween("SettingsTween") };
        ui.CityMap = new[] { Tween("CityMapTween") };
        ui.JobPage = new[] { Tween("JobPageTween") };
        ui.JobCompletePage = new[] { Tween("JobCompleteTween") };
        ui.ExitMenu = new[] { Tween("ExitMenuTween", false) };
        ui.BgImg1 = Make("Background1", false);
        ui.BgImg2 = Make("Background2", false);
        ui.BgImg3 = Make("Background3", false);

        var mirrorHolder = Make("SideMirror");
        var mirror = Add<MirrorReflectionScript>("Mirror", mirrorHolder.transform, new Vector3(0f, 2f, 5f));
        mirror.transform.rotation = Quaternion.LookRotation(new Vector3(0f, 0f, -1f), Vector3.up);
        mirrorCamera = Add<MirrorCameraScript>("MirrorCamera", mirrorHolder.transform);
        mirrorCamera.gameObject.AddComponent<Camera>();

        adaptor = Add<ScreenAdaptor>("Logo", root, new Vector3(100f, 50f, 0f));
        adaptor.openAdaptor = true;
        adaptor.adjustPos = true;

        scene.SetActive(true);
    }

    /// <summary>The truck drives at the given speed while that many wheels enter the city stop.</summary>
    public static void ParkInCityStop(int wheelsEntering, float speed)
    {
        truck.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, speed);
        foreach (Collider wheel in wheels.Take(wheelsEntering))
        {
            cityStop.gameObject.SendMessage("OnTriggerEnter", wheel);
        }
        Host.Frame(0.1f);
        cityStop.gameObject.SendMessage("OnTriggerStay", truck.GetComponent<Collider>());
    }

    static CityMissions City(params Missions[] missions)
    {
        return new CityMissions { _missions = missions };
    }

    static Missions Job(string title, float pay, string destination, string product, string distance, string time)
    {
        return new Missions { _shipMentTitle = title, _cashPoints = pay, _destination = destination, _product = product, _distance = distance, _time = time };
    }

    static GameObject Make(string name, bool active = true, Transform parent = null, Vector3 position = default)
    {
        var made = new GameObject(name);
        made.transform.parent = parent ?? root;
        made.transform.localPosition = position;
        made.SetActive(active);
        return made;
    }

    static T Add<T>(string name, Transform parent = null, Vector3 position = default) where T : Component
    {
        return Make(name, true, parent, position).AddComponent<T>();
    }

    static DOTweenAnimation Tween(string name, bool active = true)
    {
        return Make(name, active).AddComponent<DOTweenAnimation>();
    }
}
