/*
 * Five int-backed movement states, Idle 0 through Jumping 4.
 */
using System;
using UnityEngine;

[Serializable]
public enum CharacterState : int
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}
