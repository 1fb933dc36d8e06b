using UnityEngine;

public class MirrorCameraScript : MonoBehaviour
{
    public void RenderMirror()
    {
        Transform viewer = Camera.current.transform;
        Transform mirror = transform.parent.gameObject.GetComponentInChildren<MirrorReflectionScript>().transform;
        Vector3 normal = mirror.forward;
        transform.position = mirror.position + Vector3.Reflect(viewer.position - mirror.position, normal);
        transform.rotation = Quaternion.LookRotation(Vector3.Reflect(viewer.forward, normal), Vector3.Reflect(viewer.up, normal));
        GetComponent<Camera>().Render();
    }
}
