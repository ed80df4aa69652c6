/*
 * Four serializable int-backed values, None 0 through PermaLocked 3.
 */
using System;
using UnityEngine;

[Serializable]
public enum MovementTransferOnJump : int
{
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3,
}
