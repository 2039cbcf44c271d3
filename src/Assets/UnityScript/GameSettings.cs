/*
 * Awake publishes this object as the static soundLoc; mute is a shared static flag.
 */
using UnityEngine;

public class GameSettings  : UnityEngine.MonoBehaviour {
	public static bool mute;
	public static GameObject soundLoc;
	public virtual void Awake()  {
		soundLoc = gameObject;
	}
} // class GameSettings
