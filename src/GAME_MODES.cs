/*
 * Enumerates four game modes as named values.
 */
using UnityEngine;


public enum GAME_MODES
{
CLASSIC,
QUICK,
ENDLESS,
ENDLESS_QUICK,
}
