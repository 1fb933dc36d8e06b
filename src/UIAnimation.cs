/*
 * Drives menu transitions by playing groups of DOTween animations forward or backward, switching
 * panels owned by PlayManager.instance on and off, and setting Time.timeScale to pause or resume
 * play. Other scripts reach the component through the static instance. Most transitions record the
 * screen they open in screenNum. Pressing Escape or the exit button opens the exit menu, and in
 * the PlayOne scenes Escape also opens settings. Returning to the home screen reactivates the
 * HomePage objects and schedules DoPalyBackForward with Invoke. Some closing steps run in
 * listeners that remove themselves once they fire.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class UIAnimation : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so the most recently awakened component is the one other scripts reach.
	/// </summary>
	public static UIAnimation instance;
	public bool AdmoveRemove = true;

	void Awake()
	{
		instance = this;
	}
#region Main Anim 
	[Header("Anim Menus")]
	public DOTweenAnimation FadePanel;
	public DOTweenAnimation FadePanelReverce;
	public DOTweenAnimation[] Store;
	public DOTweenAnimation[] HomePage;
	public DOTweenAnimation InfoPanel;
	public DOTweenAnimation[] SettingsPage;
	public DOTweenAnimation FadeSettingPanel;
	public DOTweenAnimation[] CityMap;
	public DOTweenAnimation[] JobPage;
	public DOTweenAnimation[] JobCompletePage;

	/// <summary>
	/// Set by the transitions: 0 for home or garage, 1 store, 2 settings, 3 city map, 4 job page
	/// and 5 job complete.
	/// </summary>
	public int screenNum;
	bool ExitActive;

	/// <summary>
	/// Holds the background picked in ExitOnButton, a value from 1 to 3.
	/// </summary>
	private int rang;
	public GameObject BgImg1;
	public GameObject BgImg2;
	public GameObject BgImg3;
	[Header("Aplication Exit Menu")]
	public DOTweenAnimation[] ExitMenu;

	// Use this for initialization
	void Start ()
	{
		FadePanel.DOPlayForward();
		// In all three scene groups HomeToPage only resets screenNum to 0, so any other scene
		// keeps its inspector value.
		if (SceneManager.GetActiveScene().name == "PlayOne" || SceneManager.GetActiveScene().name == "PlayOne_Old") 
		{
			HomeToPage ();
		}
		if (SceneManager.GetActiveScene().name == "garage")
		{
			HomeToPage();
		}

		if (SceneManager.GetActiveScene().name =="Home")
		{
			HomeToPage ();
		}
	}
    #endregion
#region Exit Panel System
	void LateUpdate() {
		
		// GetKey is true on every frame the key is held, so this block runs again on each of those
		// frames. It is skipped while the exit, complete, job or time-out panel is showing.
		if (!PlayManager.instance.ExitPanel.activeInHierarchy && Input.GetKey(KeyCode.Escape) && !PlayManager.instance.CompletePanel.activeInHierarchy && !PlayManager.instance.JobPanel.activeInHierarchy && !PlayManager.instance.TimeOutPanel.activeInHierarchy) {
			PlayerPrefs.SetInt ("Start_popup", 0);

			if(SceneManager.GetActiveScene().name == "PlayOne" || SceneManager.GetActiveScene().name == "PlayOne_Old")
			{
				// The check keeps repeated frames from running GarageToSettings again once
				// settings is open.
				if (!PlayManager.instance.SettingPanel.activeInHierarchy) 
				{
					GarageToSettings();
				}
			}
			FadeSettingPanel.gameObject.SetActive (true);
			FadeSettingPanel.DOPlayForward();
			foreach (DOTweenAnimation Menu in ExitMenu) {
				if (!Menu.gameObject.activeInHierarchy) {
					Menu.gameObject.SetActive (true);
				}
				Menu.DOPlayForward ();

			}
			// Freezes time only in the PlayOne scenes, and only when the settings fade is flagged
			// hasOnComplete.
			if (FadeSettingPanel.hasOnComplete && (SceneManager.GetActiveScene ().name == "PlayOne" || SceneManager.GetActiveScene().name == "PlayOne_Old")) {
				Time.timeScale = 0;
				Debug.Log ("unknown read");
			}

		}  
	}

	/// <summary>
	/// Opens the same exit menu as the Escape path, but shows an ad first and does not check which
	/// panels are visible.
	/// </summary>
	public void ExitOnButton() {
		Admob_Consent._Instance.showAds();
		// Random.Range with ints excludes the upper bound, so rang is 1, 2 or 3. For example, 2
		// shows BgImg2 and hides the other two.
		rang = Random.Range (1, 4);
		print ("rang" + rang);
		if (rang == 1) {
			BgImg1.SetActive (true);
			BgImg2.SetActive (false);
			BgImg3.SetActive (false);
		}
		if (rang == 2) {
			BgImg2.SetActive (true);
			BgImg1.SetActive (false);
			BgImg3.SetActive (false);

		}
		if (rang == 3) {
			BgImg3.SetActive (true);
			BgImg1.SetActive (false);
			BgImg2.SetActive (false);
		}
		FadeSettingPanel.gameObject.SetActive (true);
		FadeSettingPanel.DOPlayForward ();
		foreach (DOTweenAnimation Menu in ExitMenu) {
			if (!Menu.gameObject.activeInHierarchy) {
				Menu.gameObject.SetActive (true);
			}
			Menu.DOPlayForward ();

		}
		if (FadeSettingPanel.hasOnComplete && (SceneManager.GetActiveScene ().name == "PlayOne" || SceneManager.GetActiveScene().name == "PlayOne_Old")) {
			Time.timeScale = 0;
			Debug.Log ("unknown read");
		}
	}
#endregion
#region CompleteGame FullPages Anim  
	/// <summary>
	/// Restarts every tween in the six page arrays from its start values. FadePanel, InfoPanel and
	/// ExitMenu are not touched.
	/// </summary>
	public void DoReset(){

		PlayManager.instance.PanelSettings (25);
		foreach (DOTweenAnimation Main in HomePage) {
			Main.DORestart (false);
		}
		foreach (DOTweenAnimation Main in Store) {
			Main.DORestart (false);
		}
		foreach (DOTweenAnimation Main in SettingsPage) {
			Main.DORestart (false);
		}
		foreach (DOTweenAnimation Main in CityMap) {
			Main.DORestart (false);
		}
		foreach (DOTweenAnimation Main in JobPage) {
			Main.DORestart (false);
		}
		foreach (DOTweenAnimation Main in JobCompletePage) {
			Main.DORestart (false);
		}
	}
#endregion
#region Play Main Menus 
	//Garage To Store 
#region Garage To Store Logic
	public void GarageToStore()
	{
		PlayManager.instance.PanelSettings (25);

		FadeSettingPanel.gameObject.SetActive (true);
		FadeSettingPanel.DOPlayForward ();
		if (!PlayManager.instance.StorePanel.activeInHierarchy) {
			PlayManager.instance.StorePanel.SetActive (true);
		}

		foreach (DOTweenAnimation Main in Store) {
			if (!Main.gameObject.activeInHierarchy) {
				Main.gameObject.SetActive (true);
			}
			// Store objects are activated in every scene, but their tweens play forward only in
			// garage or Home.
			if (SceneManager.GetActiveScene ().name == "garage") {
				Main.DOPlayForward ();
			}
			if (SceneManager.GetActiveScene ().name == "Home") {
				Main.DOPlayForward ();
			}
		}	
		screenNum = 1;
	} 
#endregion
//Store To Garage 
#region Store To Garage
	public void StoreToGarage()
	{
		
		PlayManager.instance.PanelSettings (25);
		foreach (DOTweenAnimation Main in Store) {
			
			if (SceneManager.GetActiveScene ().name == "garage") {
				Main.DOPlayBackwards ();
			} if (SceneManager.GetActiveScene ().name == "Home") {
				Main.DOPlayBackwards ();
			}
			if (SceneManager.GetActiveScene ().name == "PlayOne" || SceneManager.GetActiveScene ().name == "PlayOne_Old") {
				Main.DOPlayBackwards ();
			}
		}
		FadeSettingPanel.DOPlayBackwards ();
		// Picks the panel setting by scene: garage gives 0, Home 16 and the PlayOne scenes 1. Any
		// other scene keeps the 25 set above.
		if (SceneManager.GetActiveScene ().name == "garage") {
			PlayManager.instance.PanelSettings (0);
		} else if (SceneManager.GetActiveScene ().name == "Home") {
			PlayManager.instance.PanelSettings (16);
		} else if (SceneManager.GetActiveScene ().name == "PlayOne" || SceneManager.GetActiveScene ().name == "PlayOne_Old") {
			PlayManager.instance.PanelSettings (1);
		}
		foreach (DOTweenAnimation Main in HomePage) {
			if (!Main.gameObject.activeInHierarchy) {
				Main.gameObject.SetActive (true);
			}
		
		}
		// The delay equals the first HomePage tween's duration in seconds, so HomePage must not be
		// empty. Invoke uses scaled time and would not fire while timeScale is 0.
		Invoke ("DoPalyBackForward",HomePage [0].duration);
		screenNum =0;
    }
#endregion
	/// <summary>
	/// Only hides the settings fade overlay that StoreToGarage plays backwards.
	/// </summary>
	public void OnStoreToGarage()
	{
		FadeSettingPanel.gameObject.SetActive (false);
	}

	/// <summary>
	/// Only resets screenNum to 0.
	/// </summary>
	public void HomeToPage()
	{
		screenNum = 0;
	}
	public void PageToHome(){
		foreach (DOTweenAnimation Main in HomePage) {
			if (!Main.gameObject.activeInHierarchy) {
				Main.gameObject.SetActive (true);
			}
		}
			FadePanel.gameObject.SetActive (true);
			FadePanel.DOPlayBackwards ();
		// When the fade is flagged hasOnComplete, it is hidden at once, right after its backward
		// play starts.
		if (FadePanel.hasOnComplete) {
			FadePanel.gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Flips the info panel's visibility and plays the InfoPanel tween forward in both cases.
	/// </summary>
	public void InfoActive() {
		if (PlayManager.instance.InfoPanel.activeInHierarchy) {
			PlayManager.instance.InfoPanel.SetActive (false);
		} else {
			PlayManager.instance.InfoPanel.SetActive (true);
		}
		InfoPanel.DOPlayForward ();
		if (InfoPanel.hasOnComplete) {
			if (PlayManager.instance.InfoPanel.activeInHierarchy) {
				PlayManager.instance.InfoPanel.SetActive (true);
			} else {
				PlayManager.instance.InfoPanel.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Hides each play UI, marks the game paused and fades in settings. The interstitial, pause
	/// panel and minimap steps run only when the settings panel was not already showing.
	/// </summary>
	public void GarageToSettings()
	{
		for(int i = 0; i < PlayManager.instance.playUIs.Length; i++)
		{
			PlayManager.instance.playUIs[i].SetActive (false);
		}
		PlayManager.instance.PauseGame = true;
			FadeSettingPanel.gameObject.SetActive (true);
			FadeSettingPanel.DOPlayForward ();
		if (!PlayManager.instance.SettingPanel.activeInHierarchy) {
			PlayManager.instance.SettingPanel.SetActive (true);
			SochoSdk.Instance.ShowInterstitial();
			if (SceneManager.GetActiveScene ().name == "PlayOne" || SceneManager.GetActiveScene ().name == "PlayOne_Old") {
				PlayManager.instance.PausePanel.SetActive (true);
				SochoSdk.Instance.ShowInterstitial();
				miniMapActive (true);
			}
		}
		// OnCompletePause toggles the time scale. Starting from 1 it becomes 0, and in PlayOne the
		// loop below keeps it at 0. In other scenes, a time scale of 0 is flipped back to 1.
		OnCompletePause ();
		foreach (DOTweenAnimation Main in SettingsPage) {
			Main.DOPlayForward ();
			if (!Main.gameObject.activeInHierarchy) {
				Main.gameObject.SetActive (true);
			}
			// The grouping matters: PlayOne pauses for every tween, while PlayOne_Old pauses only
			// for tweens flagged hasOnComplete.
			if (SceneManager.GetActiveScene ().name == "PlayOne" || (SceneManager.GetActiveScene ().name == "PlayOne_Old" && Main.hasOnComplete)) {
				Debug.Log("Done Pause");
				Time.timeScale = 0f;
				PlayManager.instance.MiniMap.SetActive (false);
			}
		}
		screenNum = 2;

	}

	public void SettingsToGarage()
	{
		// Time is restored before Invoke below, since a scaled-time Invoke would never fire at
		// timeScale 0.
		PlayManager.instance.PauseGame = false;
		Time.timeScale = 1;
		foreach (DOTweenAnimation Main in SettingsPage) {
				Main.DOPlayBackwards ();
		}
			FadeSettingPanel.DOPlayBackwards ();

		if (FadeSettingPanel.onRewind != null) {
			// OnSettingsToGarage removes this listener when the rewind fires, so it runs once per
			// close.
			FadeSettingPanel.onRewind.AddListener (OnSettingsToGarage);
		}

		foreach (DOTweenAnimation Main in HomePage) {
			if (!Main.gameObject.activeInHierarchy) {
				Main.gameObject.SetActive (true);
			}
		}
		screenNum = 0;
		Invoke ("DoPalyBackForward", HomePage [0].duration);
	}
	/// <summary>
	/// Replays the HomePage tweens forward after the delayed Invoke from StoreToGarage or
	/// SettingsToGarage.
	/// </summary>
	private void DoPalyBackForward()
	{
		foreach (DOTweenAnimation Main in HomePage) {
			Main.DOPlayForward ();
		}
	}
	/// <summary>
	/// Runs when the settings fade finishes rewinding. It hides the overlay, and the pause panel
	/// too in the PlayOne scenes.
	/// </summary>
	public void OnSettingsToGarage(){
		FadeSettingPanel.gameObject.SetActive (false);
		if(SceneManager.GetActiveScene().name =="PlayOne" || SceneManager.GetActiveScene().name == "PlayOne_Old")
		{
			PlayManager.instance.PausePanel.SetActive (false);
		}
		FadeSettingPanel.onRewind.RemoveListener (OnSettingsToGarage);
	}


	public void GarageToCityMap()
	{
		PlayManager.instance.ShowCityMapPanel ();
		FadePanel.gameObject.SetActive (true);
		// Rewinding first makes the fade replay from its start even if it has already completed.
		FadePanel.tween.Rewind ();
		FadePanel.DOPlayForward ();
		// The handler hides the fade and removes itself, so repeated visits do not stack listeners
		// once each fade completes.
		FadePanel.onComplete.AddListener (OnGarageToCityMapFinished);
		foreach (DOTweenAnimation Main in CityMap) {
			if (!Main.gameObject.activeInHierarchy) {
				Main.gameObject.SetActive (true);
			}
			Main.DOPlayForward ();
		}
		screenNum = 3;
	}

	public void OnGarageToCityMapFinished()
	{
		FadePanel.gameObject.SetActive (false);
		FadePanel.onComplete.RemoveListener (OnGarageToCityMapFinished);
	}

	/// <summary>
	/// Unlike CityMapToGarage, this leaves screenNum and the map panel alone. OnMapToGarage hides
	/// them afterwards.
	/// </summary>
	public void MapToGarage()
	{
		foreach (DOTweenAnimation Main in CityMap) {
			Main.DOPlayBackwards ();
		}
		FadePanel.gameObject.SetActive (true);
		FadePanel.DOPlayForward ();
		foreach(DOTweenAnimation Main in Store)
		{
			Main.DOPlayForward ();
		}
	}
	public void OnMapToGarage()
	{
		FadePanel.gameObject.SetActive (false);
		PlayManager.instance.CityMapPanel.SetActive (false);
	}
	/// <summary>
	/// Same fade pattern as GarageToCityMap, but the map panel is switched off at once rather than
	/// in the completion handler.
	/// </summary>
	public void CityMapToGarage()
	{
		foreach (DOTweenAnimation Main in CityMap) {
			Main.DOPlayBackwards ();
		}
		FadePanel.gameObject.SetActive (true);
		FadePanel.tween.Rewind ();
		FadePanel.DOPlayForward ();
		FadePanel.onComplete.AddListener (OnCityMapToGarageFinished);
		foreach (DOTweenAnimation Main in HomePage) {
			if (!Main.gameObject.activeInHierarchy) {
				Main.gameObject.SetActive (true);
			}
		}
		screenNum = 0;
		PlayManager.instance.CityMapPanel.SetActive (false);
	}
	public void OnCityMapToGarageFinished()
	{
		FadePanel.gameObject.SetActive (false);
		FadePanel.onComplete.RemoveListener (OnCityMapToGarageFinished);
	}
	public void GameToJobPage()
	{
		PlayManager.instance.JobPanel.SetActive (true);
		foreach(DOTweenAnimation Main in JobPage)
		{
			Main.DOPlayForward ();
		}
		// Indexing JobPage[0] requires at least one job tween.
		if (JobPage [0].hasOnComplete) {
			PlayManager.instance.JobPanel.SetActive (true);
		}
		screenNum = 4;
	}
	public  void JobPageToGame()
	{

		// GetInt returns 0 when the key is missing, so steering is turned back on only when
		// ControlsSet was stored as 1.
		if (PlayerPrefs.GetInt ("ControlsSet") == 1) {

			PlayManager.instance.SteeringGet = true;
		}
			foreach (DOTweenAnimation Main in JobPage) {
				Main.DOPlayBackwards ();
			}
		PlayManager.instance.JobPanel.SetActive (false);

		PlayManager.instance.PlayPanel.SetActive (true);
		PlayManager.instance.MinMapObj.SetActive (true);
		screenNum = 0;

	}
	/// <summary>
	/// Shows two ads, disables steering and slides in the job-complete page.
	/// </summary>
	public void CompleteJob()
	{
		chart_Ads.chart_AdsInstance.ShowAds ();
		PlayManager.instance.SteeringGet = false;
			PlayManager.instance.CompletePanel.SetActive (true);

		SochoSdk.Instance.ShowInterstitial();
		foreach(DOTweenAnimation Main in JobCompletePage)
		{
			Main.DOPlayForward ();
		}
		screenNum =5;
	}
	/// <summary>
	/// Mirrors JobPageToGame for the complete page and reactivates every HomePage object.
	/// </summary>
	public void CompleteToGame()
	{
		if (PlayerPrefs.GetInt ("ControlsSet") == 1) {

			PlayManager.instance.SteeringGet = true;
		}
		PlayManager.instance.CompletePanel.SetActive (false);
		foreach (DOTweenAnimation Main in JobCompletePage) {
			Main.DOPlayBackwards ();
		}
		PlayManager.instance.PlayPanel.SetActive (true);
		PlayManager.instance.MinMapObj.SetActive (true);
		foreach (DOTweenAnimation Main in HomePage) {
			Main.gameObject.SetActive (true);
		}

		screenNum =0;
	}

    /// <summary>
    /// The flag is inverted: true hides the minimap and false shows it.
    /// </summary>
    public void miniMapActive(bool Active)
    {
        if (Active)
        {
            PlayManager.instance.MiniMap.SetActive(false);
        }
        else
        {
            PlayManager.instance.MiniMap.SetActive(true);
        }
    }

    /// <summary>
    /// Only a scale of exactly 0 becomes 1. Any other value, such as 0.5, becomes 0.
    /// </summary>
    public void OnCompletePause()
    {
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;
        }
    }
#endregion
}
