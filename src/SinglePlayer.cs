using UnityEngine;

public class SinglePlayer : MonoBehaviour
{
    public int ClipNum;
}
