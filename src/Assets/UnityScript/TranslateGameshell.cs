/*
 * Pins this object's local Y position to 22.2 every frame and leaves X and Z unchanged.
 */
using UnityEngine;
public class TranslateGameshell  : UnityEngine.MonoBehaviour {
	public virtual void Start()  {
	}
	public virtual void Update()  {
		const float yTranslation = 22.2f;
		Vector3 position = transform.localPosition;
		position.y = yTranslation;
		transform.localPosition = position;
	}
} // class TranslateGameshell
