using UnityEngine;

public class TrailerManager : MonoBehaviour
{
    public int CurrentTrailer;
}
