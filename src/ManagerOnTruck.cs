using UnityEngine;

public class ManagerOnTruck : MonoBehaviour
{
    public GameObject Follow;
    public GameObject FollowDrop;
    public GameObject FollowDrop1;
    public bool PassangerViewShow;
}
