using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Movement state of a character; the values rise with speed, and Jumping comes last.
/// </summary>
[Serializable]
public enum CharacterState : int
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}
