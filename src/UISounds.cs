/*
 * Instantiates the UISounds prefab once, on first use of the singleton, and maps each UISoundType
 * to the AudioSource on the child named after it; playing and stopping go straight to that source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The interface sounds, each played over an audio source of its own.
/// </summary>
public class UISounds : BaseSinglton<UISounds>
{
    public enum UISoundType
    {
        BtnClick,
        UpgradeSuccess,
        MedicalMiniGame
    }

    private Dictionary<UISoundType, AudioSource> _sources = new Dictionary<UISoundType, AudioSource>();

    public UISounds()
    {
        Transform root = GameObject.Instantiate(Resources.Load<GameObject>("UI/UISounds")).transform;
        // A new enum value needs a child of the same name in the prefab, or Find gives null and
        // GetComponent throws.
        foreach (UISoundType soundType in Enum.GetValues(typeof(UISoundType)))
        {
            this._sources[soundType] = root.Find(soundType.ToString()).GetComponent<AudioSource>();
        }
    }

    public void PlaySound(UISoundType soundType)
    {
        this._sources[soundType].Play();
    }

    public void StopSound(UISoundType soundType)
    {
        this._sources[soundType].Stop();
    }
}
