/*
 * Names six texture blend modes as enum values numbered 0 to 5.
 */
using UnityEngine;

public enum BlendMode
{
	Copy = 0,
	Multiply = 1,
	MultiplyDouble = 2,
	Add = 3,
	AddSmoooth = 4,
	Blend = 5,
}
