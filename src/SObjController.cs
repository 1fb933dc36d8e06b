/*
 * Moves this object toward a target transform each frame while following is on, and walks a chain
 * of TriggerNext waypoints. The target comes from the player's ManagerOnTruck, either its Follow
 * or its FollowDrop object, chosen by FollowOnDrop. StartPassage or the "p" key sets the target,
 * and "o" toggles following. On reaching a target the object snaps to it and sets the SinglePlayer
 * clip number. Whenever no mission is active it schedules its own destruction.
 */
using UnityEngine;

public class SObjController : MonoBehaviour
{
    public Transform target;
    public float speed = 20f;
    public bool FollowOn;
    public bool FollowOnDrop;
    public bool debugOn;
    private float dis;

    private void Start()
    {
        GetComponent<SinglePlayer>().ClipNum = 2;
    }

    private void LateUpdate()
    {
        if (Input.GetKeyDown("o"))
        {
            FollowOn = !FollowOn;
        }

        if (Input.GetKeyDown("p"))
        {
            // With FollowOnDrop false, Follow is used if it exists and the player transform
            // otherwise. The drop branch does the same with FollowDrop.
            if (!FollowOnDrop)
            {
                if (PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().Follow)
                {
                    target = PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().Follow.transform;
                }
                else
                {
                    target = PlayManager.instance.playerIns.transform;
                }
            }
            else if (PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().FollowDrop)
            {
                target = PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().FollowDrop.transform;
            }
            else
            {
                target = PlayManager.instance.playerIns.transform;
            }
        }

        if (FollowOn && target)
        {
            transform.LookAt(target);
            FollowPath();
            dis = Vector3.Distance(transform.position, target.transform.position);
            // Arrival needs an exact zero distance, which MoveTowards reaches once the gap is
            // within speed * deltaTime, e.g. 20 * 0.016 = 0.32 units. A final target without
            // TriggerNext ends following and destroys the object 5 seconds later.
            if (dis <= 0f && !target.GetComponent<TriggerNext>())
            {
                GetComponent<SinglePlayer>().ClipNum = 5;
                transform.position = target.position;
                transform.rotation = target.rotation;
                FollowOn = false;
                Destroy(gameObject, 5f);
            }
            else if (dis <= 0f)
            {
                GetComponent<SinglePlayer>().ClipNum = 5;
                transform.position = target.position;
                transform.rotation = target.rotation;
            }

            // While heading for a TriggerNext waypoint, the clip number is taken from that
            // waypoint every frame.
            if (target && target.GetComponent<TriggerNext>())
            {
                GetComponent<SinglePlayer>().ClipNum = target.GetComponent<TriggerNext>().ClipTrigg;
            }
        }

        // Each frame without an active mission schedules destruction 20 seconds later.
        if (!PlayManager.instance.MissionActive)
        {
            Destroy(gameObject, 20f);
        }
    }

    public void FollowPath()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (debugOn)
        {
            print("Sobj msg " + other.name);
        }

        // Touching "Follow" or a waypoint advances to that waypoint's Next. With no Next, the
        // object parents itself to what it hit and stops following, so it then moves with it.
        if (other.gameObject.name == "Follow" || other.gameObject.GetComponent<TriggerNext>())
        {
            if (target.GetComponent<TriggerNext>())
            {
                GetComponent<SinglePlayer>().ClipNum = target.GetComponent<TriggerNext>().ClipTrigg;
            }

            if (other.GetComponent<TriggerNext>() && other.GetComponent<TriggerNext>().Next)
            {
                target = other.GetComponent<TriggerNext>().Next.transform;
            }
            else
            {
                transform.parent = other.gameObject.transform;
                FollowOn = false;
            }
        }
    }

    /// <summary>
    /// Unlike the "p" key path there is no fallback to the player transform, so the chosen Follow
    /// or FollowDrop must exist.
    /// </summary>
    public void StartPassage()
    {
        if (!FollowOnDrop)
        {
            target = PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().Follow.transform;
        }
        else
        {
            target = PlayManager.instance.playerIns.GetComponent<ManagerOnTruck>().FollowDrop.transform;
        }

        FollowOn = true;
    }
}
