/*
 * Three int-backed axis choices: MouseXAndY 0, MouseX 1, MouseY 2.
 */
using System;
using UnityEngine;

[Serializable]
public enum RotationAxes : int
{
    MouseXAndY = 0,
    MouseX = 1,
    MouseY = 2,
}
