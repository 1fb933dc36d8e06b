/*
 * When the main truck enters this trigger, coach bus mode spawns passengers, sends them boarding
 * and switches the camera and UI. In the other mode it records the parent's current trailer
 * number. In both modes the truck then hides the parent and loads the trailer given by Number.
 */
using DG.Tweening;
using UnityEngine;

public class SelectTrailerTriggerScript : MonoBehaviour
{
    public int Number;
    public GameObject[] Passanger;
    public GameObject[] SpawnPoint;
    private int PassCount;
    public int PassangerCount = 5;

    private void OnTriggerEnter(Collider other)
    {
        if (PlayManager.instance.CoachBusActive)
        {
            if (other.gameObject.CompareTag("mainTruck"))
            {
                PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().Follow.SetActive(true);
                PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().FollowDrop.SetActive(false);
                PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().FollowDrop1.SetActive(false);
                PassCount = 0;
                // Spawns PassangerCount passengers, 5 by default, each a random prefab at the
                // matching spawn point. PassangerNum and SpawnPoint need at least that many
                // entries.
                while (PassCount < PassangerCount)
                {
                    PlayManager.instance.PassangerNum[PassCount] = Instantiate(
                        Passanger[Random.Range(0, Passanger.Length)], SpawnPoint[PassCount].transform.position,
                        SpawnPoint[PassCount].transform.rotation);
                    PassCount++;
                }

                // Every SObjController in the scene, including the ones just spawned, is reset to
                // clip 2 and sent toward the Follow target.
                foreach (var sObjController in FindObjectsOfType<SObjController>())
                {
                    sObjController.FollowOnDrop = false;
                    sObjController.GetComponent<SinglePlayer>().ClipNum = 2;
                    sObjController.StartPassage();
                }

                PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().PassangerViewShow = true;
                FindObjectOfType<RCCCamManager>().PassangerCamera();
                // Home page animations are activated if hidden, then played backwards.
                foreach (var dotweenAnimation in UIAnimation.instance.HomePage)
                {
                    if (!dotweenAnimation.gameObject.activeInHierarchy)
                    {
                        dotweenAnimation.gameObject.SetActive(true);
                    }

                    dotweenAnimation.DOPlayBackwards();
                }
            }
        }
        else
        {
            // Outside coach mode, Number is read on any collider entering, not only the truck.
            Number = gameObject.transform.parent.gameObject.GetComponent<TrailerManager>().CurrentTrailer;
        }

        if (other.gameObject.CompareTag("mainTruck"))
        {
            gameObject.transform.parent.gameObject.SetActive(false);
            PlayManager.instance.TrailerLoad();
            PlayManager.instance.TrailerSet(Number);
        }

        
    }
}
