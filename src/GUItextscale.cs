/*
 * Rescales this GUIText once at start from an 800 by 480 layout to the real screen, moving the
 * offset by each axis and sizing the font by width.
 */
using UnityEngine;

public class GuiTextscale : MonoBehaviour 
{
	
	
	public float posX;
    public float posY;
    float customWidth = 800f;
    float customHeight = 480f;
    int customfontsize = 28;
	// Use this for initialization
	void Start () 
	{
		
		
		customWidth = 800f;
		customHeight = 480f;
        posX = guiText.pixelOffset.x * Screen.width / customWidth;
		posY = guiText.pixelOffset.y * Screen.height / customHeight;
		guiText.pixelOffset = new Vector2(posX,posY);
		// The integer division truncates before rounding, so size 15 at width 1000 gives 18.
		guiText.fontSize = Mathf.RoundToInt(guiText.fontSize *Screen.width /800); 
	
			
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
}
