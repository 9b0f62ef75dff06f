/*
 * Two camera modes, FreeHand and Static, with values 0 and 1.
 */
using UnityEngine;

public enum eCAMERA_MODE
{
    FreeHand,
    Static
}
