using UnityEngine;

[System.Serializable]
public class sizeDescription : MonoBehaviour {

	public int widthOfDecription = 20;		//specific width of the description
	public int heightOfDecription = 20;		//specific height of the description in reference to the width

	public float posY;					//where to render it on screen
	public float correctYpos;			//it's position pre-animation

	public virtual void Start () {
		// Starts at Screen.height and moves only once crash.eg is set.
		posY = Screen.height;
		GUI.depth = -5;	//use negative because the scaling system ranges from 0-1, but they don't use decimals
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Example: screen width 1280 gives width 640, height 147 and x 320. At 2000 the width caps
		// at 868 and the height at 191.
		widthOfDecription = Screen.width/2;
		if(widthOfDecription > 868)
			widthOfDecription = 868;

		/* width */{
			Rect k = guiTexture.pixelInset;
			k.width = widthOfDecription;
			guiTexture.pixelInset = k;
		}

		heightOfDecription = (int) (widthOfDecription * .23f);
		if(heightOfDecription > 191)
			heightOfDecription = 191;

		/* height */{
			Rect k = guiTexture.pixelInset;
			k.height = heightOfDecription;
			guiTexture.pixelInset = k;
		}

		/* Set Xposion normally */{
			Rect o = guiTexture.pixelInset;
			o.x = Screen.width/2 - widthOfDecription/2;
			guiTexture.pixelInset = o;
		}

		correctYpos = Screen.height - heightOfDecription;

		// Moves 3 pixels per frame until within 3 of correctYpos, so slide speed depends on frame
		// rate.
		if(crash.eg) {
			//fade in
			if(guiTexture.pixelInset.y-3 > correctYpos)
				posY -=  3;
		}
		
		/* Set Yposion normally */{
			// posY is written every frame, so the resting position holds while eg is false.
			Rect p = guiTexture.pixelInset;
			p.y = posY;
			guiTexture.pixelInset = p;
		}
	}
}
