/*
 * Helpers shared by the test classes. They advance animation time in quarter-second steps, check
 * whether a clip is playing, read a Text found by path, find cameras by object name and read
 * whether a UI sound's AudioSource is playing. Reset clears a singleton's cached instance through
 * reflection. The assembly attribute turns off parallel test runs, because all tests go through
 * the same static singletons and the same scene list.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Game
{
    public static void Frames(float seconds)
    {
        // Steps while t < seconds, so Frames(1f) plays four 0.25 s frames (t = 0, 0.25, 0.5, 0.75)
        // and Frames(0.75f) plays three; quarters add up exactly in float, so no extra step creeps
        // in.
        for (float t = 0f; t < seconds; t += 0.25f)
        {
            Animation.PlayFrame(0.25f);
        }
    }

    public static bool Playing(Transform panel, string clip)
    {
        return panel.GetComponent<Animation>().IsPlaying(clip);
    }

    public static string Text(Transform panel, string path)
    {
        return panel.Find(path).GetComponent<Text>().text;
    }

    public static Camera Cam(string name)
    {
        return GameObject.Find(name).GetComponent<Camera>();
    }

    public static bool Sound(UISounds.UISoundType soundType)
    {
        UISounds sounds = UISounds.Instance;
        return GameObject.Find("UISounds(Clone)").transform.Find(soundType.ToString()).GetComponent<AudioSource>().isPlaying;
    }

    /// <summary>The next use of that singleton makes a new one.</summary>
    public static void Reset(Type singleton)
    {
        // Pass the generic base type, such as typeof(BaseSinglton<X>), since that is where the
        // private static _instance field is looked up; a type without that field makes GetField
        // return null and the SetValue call throws.
        singleton.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }
}
