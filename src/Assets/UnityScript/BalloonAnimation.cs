/*
 * Animates a balloon each frame according to animType: bobbing moves it along its own up axis,
 * spinning turns it about its local Y axis, and BobbingAndSpinning runs both. Restart destroys the
 * balloon's game object.
 */
using UnityEngine;
using UnityEngine.UI;

public enum animTypes {
	None = 0,
	Bobbing = 1,
	Spinning = 2,
	BobbingAndSpinning = 3,
}

public class BalloonAnimation  : UnityEngine.MonoBehaviour {
	public animTypes animType = animTypes.None;
	public float SpinRate = 15;
	public float BobRate = 1;
	public float BobAmp = 1;
	public virtual void Start()  {
	}
	/// <summary>
	/// BobbingAndSpinning is handled as its own case rather than as a bit combination, so None and
	/// any unlisted value do nothing.
	/// </summary>
	public virtual void Update()  {
		if (animType != animTypes.None) {
			switch (animType) {
				case animTypes.Bobbing:
					Bob();
					break;
				case animTypes.Spinning:
					Spin();
					break;
				case animTypes.BobbingAndSpinning:
					Bob();
					Spin();
					break;
				default:
					break;
			}
		}
	}
	public virtual void Bob()  {
		// Each frame's step is the derivative of BobAmp*sin(Time.time*BobRate) times deltaTime, so
		// the balloon swings about BobAmp either side of its start.
		var rise = BobAmp*BobRate*Mathf.Cos(Time.time*BobRate)*Time.deltaTime;
		gameObject.transform.position += gameObject.transform.up*rise;
	}
	public virtual void Spin()  {
		if (gameObject.tag == "randomSpawnBalloons") {
			return;
		}
		// SpinRate is in degrees per second: 15 at 60 fps adds 0.25 degrees per frame.
		var newRotation = gameObject.transform.localRotation.eulerAngles.y + SpinRate*Time.deltaTime;
		Quaternion old = gameObject.transform.localRotation;
		Vector3 eulerAngles = old.eulerAngles;
		eulerAngles.y = newRotation;
		old.eulerAngles = eulerAngles;
		gameObject.transform.localRotation = old;
	}
	public virtual void Restart()  {
		Destroy(gameObject);
	}
} // class BalloonAnimation
