using UnityEngine;

[System.Serializable]
public class CityMissions
{
    public Missions[] _missions;
}

public class NewGameManager : MonoBehaviour
{
    public static NewGameManager instance;

    public int _currentCityNo;
    public int _currMissionIndex;
    public CityMissions[] _gmMissionsLevels;

    void Awake()
    {
        instance = this;
    }
}
