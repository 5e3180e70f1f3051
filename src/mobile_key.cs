/*
 * Two enums name screen placements; both use None as zero, and TouchPosition adds left and right
 * halves to its Top, Middle and Bottom rows.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum Alignment
{
	None = 0,
	LeftTop = 1,
	RightTop = 2,
	LeftBot = 3,
	RightBot = 4,
	MiddleTop = 5,
	MiddleBot = 6
}

public enum TouchPosition
{
	None = 0,
	Top = 1,
	Middle = 2,
	Bottom = 3,

	TopLeft = 4,
	TopRight = 5,
	MiddleLeft = 6,
	MiddleRight = 7,
	BottomLeft = 8,
	BottomRight = 9
}
