/*
 * Drives the main camera each frame. While GameLogic.inGame holds and crashTimer is at most 100,
 * the camera sits on endTarget, or chases crashTarget and counts frames when crash.eg is set.
 * Otherwise it eases toward resetTarget. Restart zeroes the ramped speed and the frame count.
 */
using UnityEngine;

public class CameraTransition  : UnityEngine.MonoBehaviour {
	public Transform endTarget;
	public Transform resetTarget;
	public Transform crashTarget;
	public int crashTimer;
	public float speed;
	public float zoomOutSpeed = 1;
	public virtual void Start()  {
	}
	public virtual void Update()  {
		var camPosition = Camera.main.transform.position;
		var camRotation = Camera.main.transform.rotation;
		if (crashTimer <= 100 && GameLogic.inGame) {
			if (speed < 20) {
				// From zero, 0.2 per frame reaches 20 after about 100 frames, and after that speed
				// grows faster.
				speed += 0.2f;
			}
			else {
				speed += 0.75f;
			}
			if (!crash.eg) {
				Camera.main.transform.position = endTarget.position;
				Camera.main.transform.rotation = endTarget.rotation;
			}
			else {
				// Lerp clamps its factor at 1, so with deltaTime 0.02 and speed 20 the camera
				// covers 40% of the remaining gap per frame.
				Camera.main.transform.position = Vector3.Lerp(camPosition, crashTarget.position, Time.deltaTime*speed);
				Camera.main.transform.rotation = Quaternion.Lerp(camRotation, crashTarget.rotation, Time.deltaTime*speed);
				crashTimer++;
			}
		}
		else {
			Camera.main.transform.position = Vector3.Lerp(camPosition, resetTarget.position, Time.deltaTime*zoomOutSpeed*0.7f);
			Camera.main.transform.rotation = Quaternion.Lerp(camRotation, resetTarget.rotation, Time.deltaTime*zoomOutSpeed*0.7f);
		}
	}
	public virtual void Restart()  {
		speed = 0;
		crashTimer = 0;
	}
} // class CameraTransition
