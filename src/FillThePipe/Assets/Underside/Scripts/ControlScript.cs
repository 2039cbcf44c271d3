using UnityEngine;

//determines which way the gravity is supposed to move
[System.Serializable]
public enum ConstraintAxis {
	X,
	Y,
	Z
}

/// <summary>
/// Explicit values fix each state's integer, so reordering members keeps stored or compared numbers
/// the same.
/// </summary>
[System.Serializable]
public enum ControlState {
	WaitingForFirstTouch = 0,
	WaitingForSecondTouch = 1,
	MovingCharacter = 2,
	WaitingForMovement = 3,		// Has the touch begin, but throttled waiting for more data to determine intention.
	ZoomingCamera = 4,
	RotatingCamera = 5,			// Has the touch begin, but throttled waiting for first move.
	WaitingForNoFingers = 6		// Have recognized zoom or rotation gesture, now waiting for no fingers to reset.
}
