/*
 * Declares three zoom states: no change, zoom in, zoom out.
 */
using UnityEngine;

public enum CameraZoomType
{
	NoChange,
	ZoomIn,
	ZoomOut
}
