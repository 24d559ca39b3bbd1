using UnityEngine;

/// <summary>
/// Sits in the first scene: the engine calls its Start, which opens the title screen.
/// </summary>
public class GameEntry : MonoBehaviour
{
    private void Start()
    {
        BaseDialog<StartDialog>.Instance.ShowByAnim();
    }
}
