/*
 * How a tween cycle ends: stop, restart, or reverse direction.
 */
using UnityEngine;

public enum LOOPTYPE
{
	oneShot = 0,
	loop,
	pingpong
}
