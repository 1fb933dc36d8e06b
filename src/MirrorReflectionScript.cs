/*
 * Lets a MirrorCameraScript under the same parent render the mirror whenever this object is drawn.
 */
using UnityEngine;

public class MirrorReflectionScript : MonoBehaviour
{
  MirrorCameraScript childScript;

  void Start()
  {
    // Searches the parent and all of its children.
    childScript = transform.parent.gameObject.GetComponentInChildren<MirrorCameraScript>();

    if (childScript == null)
    {
      Debug.LogError("Child script (MirrorCameraScript) should be in sibling object");
    }
  }

  void OnWillRenderObject()
  {
    childScript.RenderMirror();
  }
}
