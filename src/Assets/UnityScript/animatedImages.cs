/*
 * Plays the numbered images in Resources/Sequence as the renderer's main texture at targetFPS. The
 * frames are held in two arrays of framesToLoad slots. Each time maxInArray wraps to zero, the
 * arrays swap roles, unused assets are unloaded, and framesToLoad frames from counter onward are
 * loaded into the array now shown.
 */
using UnityEngine;
using System.Collections;
public class animatedImages  : UnityEngine.MonoBehaviour {
	private object[] textures1;
	private object[] textures2;
	private int counter;
	private float t;
	public float targetFPS = 24;
	private float wait;
	public UnityEngine.UI.Image image;
	public bool useOne = true;
	public int maxInArray;
	public int framesToLoad = 20;
	public string prefix;
	public bool play = true;
	public int totalFrames;
	public virtual void Play()  {
		t = Time.time;
		wait = 1/targetFPS;
		textures1 = new object[framesToLoad];
		textures2 = new object[framesToLoad];
		StartCoroutine(loadOther());
		ChangeTexture();
		play = true;
	}
	public virtual void Start()  {
		t = Time.time;
		wait = 1/targetFPS;
		textures1 = new object[framesToLoad];
		textures2 = new object[framesToLoad];
		StartCoroutine(loadOther());
		ChangeTexture();
	}
	public virtual string counterFormat(int i)  {
		i++;
		// The index becomes one-based and zero-padded to three digits: 7 gives 008, 98 gives 099
		// and 120 gives 121.
		return i<=9?(("00"+i)):((i<=99)?(("0"+i)):(i.ToString()));
	}
	public virtual void Update()  {
		if (play) {
			if (Time.time-t >= wait) {
				ChangeTexture();
				t = Time.time;
			}
		}
	}
	public virtual void ChangeTexture()  {
		counter = (counter+1)%totalFrames;
		maxInArray = (maxInArray+1)%framesToLoad;
		if (maxInArray == 0) {
			Resources.UnloadUnusedAssets();
			useOne = !useOne;
			StartCoroutine(loadOther());
		}
		// Slot counter%framesToLoad is where loadOther stored this frame, because it fills slot
		// i%framesToLoad for frames counter onward.
		this.GetComponent<Renderer>().material.mainTexture = (Texture)(useOne?textures2[counter%framesToLoad]:textures1[counter%framesToLoad]);
	}
	public virtual IEnumerator loadOther()  {
		for (int i = counter; i < counter + framesToLoad; i++) {
			if (useOne) {
				textures2[i % framesToLoad] = Resources.Load("Sequence/" + prefix + counterFormat(i%totalFrames));
			}
			else {
				textures1[i % framesToLoad] = Resources.Load("Sequence/" + prefix + counterFormat(i%totalFrames));
			}
		}
		// There is no yield before the loop, so StartCoroutine runs the whole load at once and the
		// frames are in place before ChangeTexture reads them.
		yield break;
	}
} // class animatedImages
