using UnityEngine;

public class RCCCamManager : MonoBehaviour
{
    public GameObject DriveCamera;
    public GameObject PassangerCam;

    public void PassangerCamera()
    {
        DriveCamera.SetActive(false);
        PassangerCam.SetActive(true);
    }
}
