/*
 * Keeps a GUITexture's inset scaled from an 800 by 480 layout. Awake captures the texture's screen
 * size, and OnGUI reapplies posX, posY and that size scaled to the screen.
 */
using UnityEngine;

public class GUIPositionScale : MonoBehaviour 
{
	
	
	public float posX;
    public float posY;
    Rect r;
    float customWidth = 800f;
    float customHeight = 480f;
	// Use this for initialization
	void Start () 
	{
		
		
		customWidth = 800f;
		customHeight = 480f;
			
	}
	void  Awake ()
		{
			r = guiTexture.GetScreenRect();
			// Awake runs during AddComponent, before LevelTouchSelection sets posX and posY, so
			// this first inset uses zeros and OnGUI corrects it later.
			guiTexture.pixelInset = scaledRect(posX,posY,r.width,r.height);

		}

	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	void OnGUI(){
	guiTexture.pixelInset = scaledRect(posX,posY,r.width,r.height);
	}
	
	
	void getPixelScale()
	{
		
	}
	
	void PositionScale()
	{
		
		
	}
	
		 
		
			Rect scaledRect(float x, float y, float width, float height)
		{
	  	 	 	// At 1600 by 960, an x of 100 becomes 200.
	  	 	 	x = x *Screen.width/customWidth  ;
				y = y *Screen.height/customHeight ;
				 width =  width*Screen.width/customWidth;
				
				height = height *Screen.height/customHeight;
				Rect newRect = new Rect(x,y,width,height);
				return newRect;
			
		}
	
	
}
