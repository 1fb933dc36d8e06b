/*
 * Drives one button in a mission list. It shows the title and cash reward of mission _missionIndex
 * in city _currentCity from NewGameManager's level data, and it locks or unlocks itself from saved
 * PlayerPrefs keys. Start finds the shared detail texts by tag and looks up the game manager, and
 * OnEnable refreshes the lock state half a second later. A click copies the mission's destination,
 * product, distance and time into those shared texts, which every button writes to, and records
 * the chosen index on the game manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionButtonScript : MonoBehaviour
{
    /// <summary>
    /// Every button's Awake overwrites this, so with several buttons it refers to whichever woke
    /// last.
    /// </summary>
    public static MissionButtonScript instance;

    public Text _shipmentTitles;
    public Text StartText;
    public Text _costs;
    public Text _destination;
    public Text _product;
    public Text _distance;
    public Text _timetext;

    public Image LockImage;
    public Image SelectImage;

    public Sprite Lock;
    public Sprite UnLock;
    public NewGameManager _gmInstance;

    public bool clickableTrue;

    /// <summary>
    /// Its ToString() is the PlayerPrefs key checked for unlocking; for a value of 3 the key is
    /// "3".
    /// </summary>
    public float missionkey;
    public int missionNumber;

    public Button _thisbutton;

    public int _currentCity;
    public int _currentMission;

    public int _missionIndex;
    public NewAcceptButtonScript _nwaccptbtnInstance;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        LockImage.sprite = Lock;
        LockImage.enabled = true;
        SelectImage.enabled = false;
        _thisbutton = gameObject.GetComponent<Button>();
        _destination = GameObject.FindGameObjectWithTag("Destination").GetComponent<Text>();
        _product = GameObject.FindGameObjectWithTag("Product").GetComponent<Text>();
        _distance = GameObject.FindGameObjectWithTag("distance").GetComponent<Text>();
        _timetext = GameObject.FindGameObjectWithTag("timetex").GetComponent<Text>();

        _gmInstance = FindObjectOfType<NewGameManager>();
        ChangeColorGreen();
    }

    void OnEnable()
    {
        // The delay lets this run after Start has found _gmInstance when the button is first
        // enabled; each later enable re-reads the saved unlock state.
        Invoke("LockUnlockMission",0.5f);

    }

   public void LockUnlockMission()
    {
        _shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
        _costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();


        // Only whether the key exists matters here; its stored value is never read.
        if (PlayerPrefs.HasKey(missionkey.ToString()))
        {
            clickableTrue = true;
            // Relies on the lock overlay being the fourth child in this button's hierarchy.
            gameObject.transform.GetChild(3).gameObject.SetActive(false);//lock image
            gameObject.GetComponent<Button>().interactable = true;

            _shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
            _costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();
            LockImage.sprite = UnLock;
            LockImage.enabled = false;
            StartText.enabled = true;
            SelectImage.enabled = true;
            }

      else if (!PlayerPrefs.HasKey(missionkey.ToString()))
            {
            gameObject.transform.GetChild(3).gameObject.SetActive(true);//lock image


            clickableTrue = false;
            gameObject.GetComponent<Button>().interactable = false;

            _shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
                _costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();

                LockImage.sprite = Lock;
                LockImage.enabled = true;
            StartText.enabled = false;
            SelectImage.enabled = false;
            }


        // Checked after the per-mission key, so it can only unlock; it needs the value to be
        // exactly 1, and any other value leaves the state set above as it is.
        if (PlayerPrefs.HasKey("unlockAllJobs"))
        {
            if (PlayerPrefs.GetInt("unlockAllJobs") == 1)
            {
                clickableTrue = true;
                gameObject.transform.GetChild(3).gameObject.SetActive(false);//lock image
                gameObject.GetComponent<Button>().interactable = true;
                _shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
                _costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();
                LockImage.sprite = UnLock;
                LockImage.enabled = false;
                StartText.enabled = true;
                SelectImage.enabled = true;
            }
        }
      
        
}


    public void OnClickFunction()  // function that called when button is clicked
    {

        // Takes the city from NewGameManager.instance instead of the stored field, so the details
        // come from the city number the game manager holds at click time.
        _currentCity = NewGameManager.instance._currentCityNo;
        _destination.text   = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._destination;
        _product.text       = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._product;
        _distance.text      = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._distance;
        _timetext.text      = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._time;

        // Records the chosen mission on the game manager, after which ChangeColorGreen refreshes
        // the accept button.
        _gmInstance._currMissionIndex = _missionIndex;
        ChangeColorGreen();

        _shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
        _costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();
    }

    
    /// <summary>
    /// Changes no colour itself: when the button is unlocked, it asks
    /// NewAcceptButtonScript.instance to refresh through CurrCityMission.
    /// </summary>
    public void ChangeColorGreen()
    {

        if(clickableTrue== true)
        {
            NewAcceptButtonScript.instance.CurrCityMission();
        }
    }
    public void ChangeColorWhite()
    {
        if (clickableTrue == true)
        {
        }
    }


}
