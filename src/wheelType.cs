/*
 * Lists the roles a wheel can have: steering, steering and drive, drive only, or neither.
 */
using UnityEngine;

[System.Serializable]
public enum wheelType
{
	Steer,
	SteerAndMotor,
	Motor,
	JustAWheel
}
