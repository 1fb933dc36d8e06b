/*
 * Marks a city stop that opens that city's missions. Wheel colliders entering and leaving the
 * trigger keep a count, and StopBus is true only while four or more are inside. While that holds
 * and the mainTruck stays inside at a speed rounding to zero, it sets the current city, opens the
 * mission panel, halts the player and refreshes the accept button, then disables itself.
 */
using UnityEngine;

public class MissionSelectTrigger : MonoBehaviour
{

    public int _currentCityIndex;
    public static MissionSelectTrigger instance;
    public bool StopBus;
    public int WheelCount;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    // Use this for initialization
    void Start()
    {
        WheelCount = 0;
        StopBus = false;
    }
    void OnEnable()
    {
        WheelCount = 0;
    }
    void OnDisable()
    {
        WheelCount = 0;
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("WheelObj"))
            WheelCount++;
        // With three wheels inside this is false; the fourth entering makes it true, and any one
        // leaving makes it false again.
        if (WheelCount >= 4)
        {
            StopBus = true;
        }
        else
        {
            StopBus = false;
        }
  }

    void OnTriggerStay(Collider other)
    {
        if (StopBus)
        {
            if (other.gameObject.CompareTag("mainTruck"))
            {
                if (Mathf.Round(PlayManager.instance.speed) == 0)
                {
                     NewGameManager.instance._currentCityNo = _currentCityIndex;
                    PlayManager.instance.MissionPanelActivate();
                    PlayManager.instance.currentMissionTrigger = gameObject;
                    PlayManager.instance.PlayerHolt();
                    PlayManager.instance.JobStatus();



                    NewAcceptButtonScript.instance.CurrCityMission();

                    // Disabling stops it from firing again, and OnDisable zeroes the count.
                    gameObject.SetActive(false);
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("WheelObj"))
            WheelCount--;
        if (WheelCount >= 4)
        {
            StopBus = true;
        }
        else
        {
            StopBus = false;
        }
    }
}
