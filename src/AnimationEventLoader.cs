using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Binds code handlers to animation clips: each handler runs when its clip, playing, reaches its time.
/// </summary>
public class AnimationEventLoader : MonoBehaviour
{
    public delegate void AnimationEventHandle();

    private List<AnimationEventHandle> _handles = new List<AnimationEventHandle>();

    public static AnimationEventLoader BuildBind(Animation anim)
    {
        return anim.gameObject.AddComponent<AnimationEventLoader>();
    }

    public void AddAnimationEvent(AnimationClip clip, float time, AnimationEventHandle handle)
    {
        AnimationEvent animEvent = new AnimationEvent();
        animEvent.time = time;
        animEvent.functionName = "OnAnimationEvent";
        animEvent.intParameter = this._handles.Count;
        clip.AddEvent(animEvent);
        this._handles.Add(handle);
    }

    private void OnAnimationEvent(int index)
    {
        this._handles[index]();
    }
}
