using UnityEngine.UI;

/// <summary>
/// A button whose several images follow its state; it clicks as a plain Button.
/// </summary>
public class MultiImageButton : Button
{
}
