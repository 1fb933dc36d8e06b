/*
 * Rescales this transform on non-standard screens, and can also scale its local position, using
 * DeviceUtil.adjustScaleX for both axes.
 */
using UnityEngine;

public class ScreenAdaptor : MonoBehaviour
{
    public bool adjustPos;
    public bool openAdaptor;

    /// <summary>
    /// 进行适配
    /// </summary>
    public void Adjust()
    {
        if (!openAdaptor)
        {
            return;
        }

        if (!DeviceUtil.IsStandardScreen())
        {
            // x and y both take adjustScaleX, which keeps proportions; z is left as is.
            var localScale = transform.localScale;
            localScale.x = DeviceUtil.adjustScaleX;
            localScale.y = DeviceUtil.adjustScaleX;
            transform.localScale = localScale;
            if (adjustPos)
            {
                AdjustPos();
            }
        }
    }

    private void AdjustPos()
    {
        var localPosition = transform.localPosition;
        // The position is multiplied rather than set, so repeated Adjust calls compound, e.g. a
        // factor of 0.9 applied twice moves x = 100 to 81.
        localPosition.x *= DeviceUtil.adjustScaleX;
        localPosition.y *= DeviceUtil.adjustScaleX;
        transform.localPosition = localPosition;
    }

    // Start is called before the first frame update
    private void Start()
    {
        if (!openAdaptor)
        {
            return;
        }

        Adjust();
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
