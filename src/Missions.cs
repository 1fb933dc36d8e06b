/*
 * Holds one delivery job's data as a serializable class, so its fields can be edited in the Unity
 * Inspector; the display strings and _cashPoints match what MissionButtonScript shows.
 */
using UnityEngine;

[System.Serializable]
public class Missions
{
    public Transform _pickUpPoint;
    public Transform _dropPoint;
    public float _timers;
    public int _trailerIndex;
	public int _keyIndex;
    public float _expPoints;
    public float _cashPoints;

    public int _cityNo;
    public string _shipMentTitle;
    public string _destination;
    public string _product;
    public string _time;
    public string _distance;

    public string CouriorCompany;
    public string CityName;
    public string CouriorType;
    public string CouriorCity;
    public string ShowDistance;
    public string ShowTime;
	}
