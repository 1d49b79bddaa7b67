/*
 * Enumerates three obstacle kinds; their order sets their integer values.
 */
using System;


public enum ObstacleType
{
	StaticMoving,
	Harmful,
	Teleporter
}
