using System;
using UnityEngine;

/// <summary>
/// Simple script that sets the widget's color to that of the current color picker selection.
/// </summary>

[RequireComponent(typeof(UIWidget))]
public class SetColorPickerColor : MonoBehaviour
{
    [NonSerialized] private UIWidget mWidget;

    public void SetToCurrent()
    {
        if (mWidget == null)
        {
            mWidget = GetComponent<UIWidget>();
        }

        if (UIColorPicker.current != null)
        {
            mWidget.color = UIColorPicker.current.value;
        }
    }
}
