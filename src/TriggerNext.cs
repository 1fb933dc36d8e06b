using UnityEngine;

public class TriggerNext : MonoBehaviour
{
    public int ClipTrigg;
    public GameObject Next;
}
