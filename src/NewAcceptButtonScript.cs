using UnityEngine;

public class NewAcceptButtonScript : MonoBehaviour
{
    public static NewAcceptButtonScript instance;

    public Missions[] _cityMissions;
    public Missions _currentMission;

    void Awake()
    {
        instance = this;
    }

    public void CurrCityMission()
    {
        _cityMissions = NewGameManager.instance._gmMissionsLevels[NewGameManager.instance._currentCityNo]._missions;
        _currentMission = _cityMissions[NewGameManager.instance._currMissionIndex];
    }
}
