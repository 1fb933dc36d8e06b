using UnityEngine;

public class PlayManager : MonoBehaviour
{
    public static PlayManager instance;

    public GameObject ExitPanel;
    public GameObject CompletePanel;
    public GameObject JobPanel;
    public GameObject TimeOutPanel;
    public GameObject SettingPanel;
    public GameObject StorePanel;
    public GameObject InfoPanel;
    public GameObject PausePanel;
    public GameObject MiniMap;
    public GameObject CityMapPanel;
    public GameObject PlayPanel;
    public GameObject MinMapObj;
    public GameObject currentMissionTrigger;
    public GameObject playerIns;
    public GameObject[] playUIs;
    public GameObject[] PassangerNum;
    public GameObject[] Panels;
    public GameObject[] Trailers;

    public bool PauseGame;
    public bool SteeringGet;
    public bool CoachBusActive;
    public bool MissionActive;
    public float speed;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        speed = playerIns.GetComponent<Rigidbody>().velocity.magnitude;
    }

    public void MissionPanelActivate()
    {
        PlayPanel.SetActive(false);
        MinMapObj.SetActive(false);
        UIAnimation.instance.GameToJobPage();
    }

    public void PlayerHolt()
    {
        playerIns.GetComponent<Rigidbody>().velocity = Vector3.zero;
        speed = 0;
    }

    public void JobStatus()
    {
        MissionActive = false;
    }

    public void TrailerLoad()
    {
        MissionActive = true;
    }

    public void TrailerSet(int n)
    {
        for (int i = 0; i < Trailers.Length; i++)
        {
            Trailers[i].SetActive(i == n);
        }
    }

    public void PanelSettings(int n)
    {
        for (int i = 0; i < Panels.Length; i++)
        {
            Panels[i].SetActive(i == n);
        }
    }

    public void ShowCityMapPanel()
    {
        CityMapPanel.SetActive(true);
    }
}
