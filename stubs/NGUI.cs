// Stand-in for NGUI's UIWidget and UIColorPicker: a widget's colour and the picker's current choice.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f);
}

public class UIColorPicker : MonoBehaviour
{
    public static UIColorPicker current;
    public Color value;
}
