/*
 * Serializable per-level data: a sub-level count and back-net transforms.
 */
using UnityEngine;
[System.Serializable]
public class Levels
{
    public int NumberSubLevels;
    public Transform[] BackNetTransform;
}
