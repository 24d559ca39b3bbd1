using UnityEngine;

/// <summary>
/// Helpers of the interface code.
/// </summary>
public static class UITools
{
    public static Sprite LoadSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }
}
