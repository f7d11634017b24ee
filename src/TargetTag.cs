/*
 * Keeps a shared static list of target tags, unique by Name: enabling a tag evicts same-named
 * entries before adding itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TargetTag : MonoBehaviour
{
    public static List<TargetTag> AllTargetTags = new List<TargetTag>();
    public bool IsWaypoint, IsMainTarget, IsAirTarget;
    public string Name = string.Empty;
    public float Distance = 10000, OnDistance = 1500;

    public void SetIsWaypoint()
    {
        IsWaypoint = true;
    }

    private void OnEnable()
    {
        // This also removes the tag itself, so re-enabling never lists it twice.
        AllTargetTags.RemoveAll(a => a.Name.Equals(Name));
        AllTargetTags.Add(this);
    }

    private void OnDestroy()
    {
        // Only destruction unregisters; disabling leaves the tag listed.
        if (AllTargetTags.Contains(this))
        {
            AllTargetTags.Remove(this);
        }
    }
}
