using System.Linq;
using MobileAds;
using SimpleJSON;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine stand-in keeps its scene in static state: every test builds the example's scene afresh.
public class JobTests
{
    /// <summary>
    /// These expression-bodied shortcuts read Scene on every access, so they always point at the
    /// objects of the latest Build.
    /// </summary>
    static PlayManager play => Scene.play;
    static UIAnimation ui => Scene.ui;
    static ManagerOnTruck onTruck => Scene.truck.GetComponent<ManagerOnTruck>();

    /// <summary>
    /// The 0.1 s frame after the build gives the scripts their first update before a test acts; the
    /// wide-screen test builds on its own so it can set the resolution before that first frame.
    /// </summary>
    static void StartScene(string sceneName = "PlayOne")
    {
        Scene.Build(sceneName);
        Host.Frame(0.1f);
    }

    static void DriveIntoPickup(bool coach)
    {
        // The flag is set before the trigger because the pickup branches on it: true spawns
        // passengers, false loads a trailer, as the two pickup tests expect.
        play.CoachBusActive = coach;
        Scene.pickup.transform.GetChild(0).gameObject.SendMessage("OnTriggerEnter", Scene.truck.GetComponent<Collider>());
    }

    static bool Locked(MissionButtonScript job)
    {
        // True only when all three lock signs are present, so a false result means at least one of
        // them is off.
        return !job.GetComponent<Button>().interactable && job.transform.GetChild(3).gameObject.activeSelf && job.LockImage.enabled;
    }

    [Fact]
    public void JobButtonsShowTitleAndPayAndUnlockFromSavedProgress()
    {
        StartScene();
        PlayerPrefs.SetInt("1", 1);
        // At 0.3 s the titles are still unset; after another 0.2 s they are filled, so the buttons
        // fill in somewhere between 0.3 s and 0.5 s.
        Host.Run(0.3f);
        Assert.Null(Scene.jobButtons[0]._shipmentTitles.text);
        Host.Run(0.2f);
        Assert.Equal(new[] { "Steel haul", "School trip" }, Scene.jobButtons.Select(b => b._shipmentTitles.text));
        Assert.Equal("900", Scene.jobButtons[0]._costs.text);
        Assert.False(Locked(Scene.jobButtons[0]));
        Assert.True(Locked(Scene.jobButtons[1]));
    }

    [Fact]
    public void OnlyUnlockAllJobsSetToOneOpensALockedJob()
    {
        StartScene();
        MissionButtonScript job = Scene.jobButtons[1];
        // Any value other than 1, here 2, leaves the job locked; the unlock comes from calling
        // LockUnlockMission directly after the key is 1.
        PlayerPrefs.SetInt("unlockAllJobs", 2);
        Host.Run(0.5f);
        Assert.True(Locked(job));
        PlayerPrefs.SetInt("unlockAllJobs", 1);
        job.LockUnlockMission();
        Assert.False(Locked(job));
        Assert.True(job.clickableTrue);
    }

    [Fact]
    public void ClickingAJobFillsItsDetailsForTheCurrentCity()
    {
        StartScene();
        PlayerPrefs.SetInt("2", 1);
        Host.Run(0.5f);
        Scene.game._currentCityNo = 0;
        // Goes through the stub's OnPointerClick, which invokes onClick only because the button is
        // interactable; the job was unlocked by key "2" being set half a second earlier.
        Scene.jobButtons[1].GetComponent<Button>().OnPointerClick(new PointerEventData());
        Assert.Equal(new[] { "Dairy", "Milk", "7 km", "5 min" }, Scene.details.Select(t => t.text));
        Assert.Equal(1, Scene.game._currMissionIndex);
        Assert.Equal("Milk round", Scene.accept._currentMission._shipMentTitle);
    }

    [Fact]
    public void StoppingInTheCityStopOpensItsJobs()
    {
        StartScene();
        play.MissionActive = true;
        // Set before parking so the JobPage tween has a completion step when the stop opens the
        // job panel.
        ui.JobPage[0].hasOnComplete = true;
        Scene.ParkInCityStop(4, 0.4f);
        Assert.True(play.JobPanel.activeSelf);
        Assert.False(play.PlayPanel.activeSelf);
        Assert.Equal(1, Scene.game._currentCityNo);
        // Parking at 0.4 still counts as at rest, and opening the stop also zeroes the truck's
        // velocity.
        Assert.Equal(0f, Scene.truck.GetComponent<Rigidbody>().velocity.magnitude);
        Assert.False(play.MissionActive);
        Assert.Same(Scene.cityStop.gameObject, play.currentMissionTrigger);
        Assert.False(Scene.cityStop.gameObject.activeSelf);
        Assert.Equal("Steel haul", Scene.accept._currentMission._shipMentTitle);
    }

    [Fact]
    public void TheCityStopWantsFourWheelsInsideAndTheTruckAtRest()
    {
        StartScene();
        // Wheel counts add up across calls and an exit takes one away: 3 at rest stays closed,
        // 3+1=4 at speed 3 stays closed, the exit leaves 3, 3+0 stays closed, and 3+1=4 at rest
        // opens the panel.
        Scene.ParkInCityStop(3, 0f);
        Assert.False(play.JobPanel.activeSelf);
        Scene.ParkInCityStop(1, 3f);
        Assert.False(play.JobPanel.activeSelf);
        Scene.cityStop.gameObject.SendMessage("OnTriggerExit", Scene.wheels[0]);
        Scene.ParkInCityStop(0, 0f);
        Assert.False(play.JobPanel.activeSelf);
        Scene.ParkInCityStop(1, 0f);
        Assert.True(play.JobPanel.activeSelf);
    }

    [Fact]
    public void ATrailerPickupLoadsTheTrailerThatItsPointNames()
    {
        StartScene();
        DriveIntoPickup(false);
        Assert.False(Scene.pickup.gameObject.activeSelf);
        Assert.True(play.MissionActive);
        // Only the second trailer is loaded, and no passengers exist, so this pickup's point names
        // trailer index 1.
        Assert.Equal(new[] { false, true }, play.Trailers.Select(t => t.activeSelf));
        Assert.Empty(Object.FindObjectsOfType<SObjController>());
    }

    [Fact]
    public void ACoachPickupSpawnsPassengersWalkingToTheDoor()
    {
        StartScene();
        bool homePageRewound = false;
        ui.HomePage[0].onRewind.AddListener(() => homePageRewound = true);
        // The tween restarts and then runs for a second before the pickup, and the test expects
        // its onRewind to have fired once the second Host.Run is over.
        ui.HomePage[0].DORestart();
        Host.Run(1f);
        DriveIntoPickup(true);
        Assert.Equal(5, Object.FindObjectsOfType<SObjController>().Length);
        Assert.All(play.PassangerNum, p => Assert.Same(onTruck.Follow.transform, p.GetComponent<SObjController>().target));
        // The fifth passenger's spawn point is checked, which fixes where the pickup places the
        // last of the five.
        Assert.Equal(new Vector3(10f, 0f, 48f), play.PassangerNum[4].transform.position);
        Assert.True(Scene.cameras.PassangerCam.activeSelf && !Scene.cameras.DriveCamera.activeSelf && onTruck.PassangerViewShow);
        Assert.Equal(new[] { true, false }, play.Trailers.Select(t => t.activeSelf));
        Host.Run(1f);
        Assert.True(homePageRewound);
    }

    [Fact]
    public void PassengersWalkToTheDoorThenTakeTheirSeat()
    {
        StartScene();
        DriveIntoPickup(true);
        SObjController walker = play.PassangerNum[0].GetComponent<SObjController>();
        Transform door = onTruck.Follow.transform;
        float distance = Vector3.Distance(walker.transform.position, door.position);
        Host.Frame(0.5f);
        Vector3 toDoor = door.position - walker.transform.position;
        // Ten units closer after a 0.5 s frame means the walker moves at 20 units per second,
        // straight along the line to the door, since the dot product with its facing is 1.
        Assert.Equal(distance - 10f, toDoor.magnitude, 3);
        Assert.Equal(1f, Vector3.Dot(walker.transform.forward, toDoor.normalized), 3);
        Assert.Equal(3, walker.GetComponent<SinglePlayer>().ClipNum);
        walker.gameObject.SendMessage("OnTriggerEnter", door.GetComponent<Collider>());
        // door and onTruck.Follow are the same transform, so both reads reach one TriggerNext:
        // entering the door retargets to its Next, and entering Next parents the walker there and
        // ends the walk.
        Assert.Same(onTruck.Follow.GetComponent<TriggerNext>().Next.transform, walker.target);
        walker.gameObject.SendMessage("OnTriggerEnter", walker.target.GetComponent<Collider>());
        Assert.Same(door.GetComponent<TriggerNext>().Next.transform, walker.transform.parent);
        Assert.False(walker.FollowOn);
        SObjController other = play.PassangerNum[1].GetComponent<SObjController>();
        Collider plainFollow = new GameObject("Follow").AddComponent<Collider>();
        // A collider named Follow without a TriggerNext makes the passenger take it directly as
        // parent.
        other.gameObject.SendMessage("OnTriggerEnter", plainFollow);
        Assert.Same(plainFollow.transform, other.transform.parent);
    }

    [Fact]
    public void KeysSteerAPassengerWhoLeavesFiveSecondsAfterAPlainTarget()
    {
        StartScene();
        DriveIntoPickup(true);
        SObjController walker = play.PassangerNum[0].GetComponent<SObjController>();
        walker.FollowOnDrop = true;
        // "p" then "o" send the walker toward FollowDrop but leave it standing; the next frame
        // checks that it has not moved, and a second "o" starts the walk.
        Host.Press("p");
        Host.Press("o");
        Host.Frame(0.1f);
        Assert.Same(onTruck.FollowDrop.transform, walker.target);
        Vector3 waiting = walker.transform.position;
        Host.Frame(0.1f);
        Assert.Equal(waiting, walker.transform.position);
        Host.Press("o");
        Host.Frame(0.1f);
        // Frames are capped at 100, which is 10 s, so a walker that never arrives cannot hang the
        // test.
        for (int i = 0; i < 100 && walker.FollowOn; i++)
        {
            Host.Frame(0.1f);
        }
        Assert.Equal(onTruck.FollowDrop.transform.position, walker.transform.position);
        Assert.Equal(5, walker.GetComponent<SinglePlayer>().ClipNum);
        // Still alive 4.8 s after arriving and gone after 5.2 s, so removal comes about 5 s after
        // it reaches the drop point; a destroyed Unity object tests false.
        Host.Run(4.8f);
        Assert.True(walker);
        Host.Run(0.4f);
        Assert.False(walker);
    }

    [Fact]
    public void PassengersAreDestroyed20SecondsAfterTheJobEnds()
    {
        StartScene();
        DriveIntoPickup(true);
        Host.Run(1f);
        play.JobStatus();
        // 19.5 s after JobStatus all passengers remain, and at 20.5 s none do, which brackets the
        // 20-second removal.
        Host.Run(19.5f);
        Assert.All(play.PassangerNum, p => Assert.True(p));
        Host.Run(1f);
        Assert.All(play.PassangerNum, p => Assert.False(p));
    }

    [Fact]
    public void StoreAndSettingsComeBackToTheGame()
    {
        StartScene();
        ui.GarageToStore();
        Assert.True(play.StorePanel.activeSelf && !play.PlayPanel.activeSelf);
        bool homePageShown = false;
        ui.HomePage[0].onComplete.AddListener(() => homePageShown = true);
        ui.StoreToGarage();
        Assert.True(play.PlayPanel.activeSelf && !play.StorePanel.activeSelf);
        Host.Run(2.2f);
        Assert.True(homePageShown);

        ui.GarageToSettings();
        Assert.True(play.SettingPanel.activeSelf && play.PausePanel.activeSelf && play.PauseGame);
        Assert.False(play.playUIs[0].activeSelf || play.MiniMap.activeSelf);
        // Settings pause the game through Time.timeScale 0; SettingsToGarage restores 1 at once,
        // while the fade panel and pause flags clear only after a further 0.6 s.
        Assert.Equal(0f, Time.timeScale);
        Host.Run(0.5f);
        ui.SettingsToGarage();
        Assert.Equal(1f, Time.timeScale);
        Host.Run(0.6f);
        Assert.False(ui.FadeSettingPanel.gameObject.activeSelf || play.PausePanel.activeSelf || play.PauseGame);
    }

    [Fact]
    public void CityMapJobPageAndCompletePageOpenAndClose()
    {
        StartScene();
        ui.GarageToCityMap();
        Assert.True(play.CityMapPanel.activeSelf && ui.FadePanel.gameObject.activeSelf);
        Host.Run(1.1f);
        Assert.False(ui.FadePanel.gameObject.activeSelf);
        ui.CityMapToGarage();
        Assert.False(play.CityMapPanel.activeSelf);
        Host.Run(1.1f);
        Assert.False(ui.FadePanel.gameObject.activeSelf);

        // Set before the job page opens; on returning to the game, steering is expected to be on.
        PlayerPrefs.SetInt("ControlsSet", 1);
        ui.GameToJobPage();
        Assert.True(play.JobPanel.activeSelf);
        ui.JobPageToGame();
        Assert.True(!play.JobPanel.activeSelf && play.PlayPanel.activeSelf && play.SteeringGet);
        ui.CompleteJob();
        Assert.True(play.CompletePanel.activeSelf && !play.SteeringGet);
        ui.CompleteToGame();
        Assert.True(!play.CompletePanel.activeSelf && play.SteeringGet);
        ui.InfoActive();
        Assert.True(play.InfoPanel.activeSelf);
        // A second InfoActive call hides the panel again, so the call toggles.
        ui.InfoActive();
        Assert.False(play.InfoPanel.activeSelf);
        ui.DoReset();
        Assert.False(play.PlayPanel.activeSelf);
    }

    [Fact]
    public void EscapeOpensTheExitMenuOverThePlainGameAndPausesOnlyInPlayOne()
    {
        StartScene();
        GameObject exitMenu = ui.ExitMenu[0].gameObject;
        // With the job panel open, escape does nothing; only the plain game view opens the exit
        // menu.
        play.JobPanel.SetActive(true);
        Host.Press("escape");
        Host.Frame(0.1f);
        Assert.False(exitMenu.activeSelf);
        play.JobPanel.SetActive(false);
        Host.Press("escape");
        Host.Frame(0.1f);
        Assert.True(exitMenu.activeSelf && play.SettingPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // In the garage scene escape opens the menu but leaves timeScale at 1, so only PlayOne
        // pauses.
        StartScene("garage");
        Host.Press("escape");
        Host.Frame(0.1f);
        Assert.True(ui.ExitMenu[0].gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        ui.ExitOnButton();
        // Exactly one of the three backgrounds is left active after ExitOnButton.
        Assert.Single(new[] { ui.BgImg1, ui.BgImg2, ui.BgImg3 }, b => b.activeSelf);
    }

    [Fact]
    public void TheMirrorCameraMirrorsEachViewingCamera()
    {
        StartScene();
        Transform mirrorCamera = Scene.mirrorCamera.transform;
        Host.Render(Scene.viewCamera);
        // For the view camera the mirror sits at (0, 2, 10) facing -z; for the passenger camera it
        // faces halfway between +x and -z, so the mirror follows whichever camera renders.
        Assert.Equal("(0.00, 2.00, 10.00) (0.00, 0.00, -1.00)", $"{mirrorCamera.position} {mirrorCamera.forward}");
        Host.Render(Scene.cameras.PassangerCam.GetComponent<Camera>());
        Assert.Equal("(3.00, 1.00, 9.00) (0.71, 0.00, -0.71)", $"{mirrorCamera.position} {mirrorCamera.forward}");
    }

    [Fact]
    public void TheLogoScalesAndMovesOnAWideScreen()
    {
        Scene.Build();
        // The resolution is set before the first frame so that the adaptor's first adjustment
        // already sees the wide screen.
        Screen.SetResolution(2400, 1080, true);
        Host.Frame(0.1f);
        Assert.Equal("(1.25, 1.25, 1.00) (125.00, 62.50, 0.00)", $"{Scene.adaptor.transform.localScale} {Scene.adaptor.transform.localPosition}");
    }

    [Fact]
    public void AClosedAdaptorOrAStandardScreenChangesNothing()
    {
        StartScene();
        Assert.Equal("(1.00, 1.00, 1.00)", Scene.adaptor.transform.localScale.ToString());
        Screen.SetResolution(2400, 1080, true);
        // At the start resolution the scale stays 1; with the adaptor closed, even a wide screen
        // and an explicit Adjust leave it at 1.
        Scene.adaptor.openAdaptor = false;
        Scene.adaptor.Adjust();
        Assert.Equal("(1.00, 1.00, 1.00)", Scene.adaptor.transform.localScale.ToString());
    }

    [Fact]
    public void TheOnScreenLogPilesUpUntilCleared()
    {
        Host.Reset();
        ScreenWriter.Write("first");
        ScreenWriter.Write("second");
        Host.Frame(0.1f);
        // Writes pile up in order, each after a newline, at the end of the first shown string.
        Assert.EndsWith("\nfirst\nsecond", Host.shown[0]);
        Assert.Contains("Clear", Host.shown);
        // The click lands 50 pixels in from the right and top edges, where the Clear button is
        // drawn, and the log is empty 0.2 s later.
        Host.Click(Screen.width - 50, Screen.height - 50);
        Host.Run(0.2f);
        Assert.Empty(Host.shown);
    }

    [Fact]
    public void TheSwatchTakesThePickersColour()
    {
        Host.Reset();
        var swatch = new GameObject("Swatch");
        swatch.AddComponent<UIWidget>();
        UIColorPicker.current = new GameObject("Picker").AddComponent<UIColorPicker>();
        UIColorPicker.current.value = new Color(0.2f, 0.4f, 0.6f);
        // The swatch reads UIColorPicker.current, so the static picker must be set before
        // SetToCurrent.
        swatch.AddComponent<SetColorPickerColor>().SetToCurrent();
        Assert.Equal(UIColorPicker.current.value, swatch.GetComponent<UIWidget>().color);
    }

    [Fact]
    public void JsonIsParsed()
    {
        // Writing back the parsed tree drops the whitespace but keeps key order and the array
        // values.
        Assert.Equal("{\"job\":\"Timber run\",\"pay\":[500,350]}", JSON.Parse("{ \"job\": \"Timber run\", \"pay\": [500, 350] }").ToString());
    }

    [Fact]
    public void AdSettingsOrderTheNetworksAndRecordEach()
    {
        var settings = new AdSettings();
        // The default order numbers run 1 to 6 in the listed network order, and AdMob's default
        // weight is expected to be 20.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, new[] { settings.heyzapOrder, settings.vungleOrder, settings.unityAdsOrder, settings.adcolonyOrder, settings.admobOrder, settings.chartboostOrder });
        var order = new AdOrder();
        order.advertisers.Add(new AdvertiserSettings(SuportedAdvertisers.AdMob, settings.admobOrder, settings.admobWeight));
        AdvertiserSettings admob = order.advertisers[0];
        Assert.Equal("AdMob 5 20", $"{admob.advertiserName} {admob.order} {admob.weight}");
        Assert.Equal(SuportedAdvertisers.AdMob, admob.GetAdvertiser());
    }
}
