/*
 * Turns a tap on the enabled pause icon into a game pause: when the first touch begins on it, it
 * raises the pause event, marks the game paused and plays the button click.
 */
using UnityEngine;

public class Hudpause : MonoBehaviour 
{
	
	
	 
	
	// Use this for initialization  	
	void Start () 
	{
		
		
					 
			
	}
	
	// Update is called once per frame
	void Update () 
	{
		int noTouches = Input.touchCount;
		
		if(noTouches>0)
		{
			Touch touch = Input.GetTouch(0);
		   
		    
		  
		       	
					        
					        if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began && guiTexture.enabled==true)    
						        {
						        // Checking paused first means repeated taps raise the event only
						        // once until the flag is cleared elsewhere.
						        if(guiTexture.name=="pauseicon" && GameEventManager.paused==false )
						         { 
						         
						    GameEventManager.TriggerGamePause();
						         
						         GameEventManager.paused = true;
						     
						     try{     
						           
						          // If Buttonsounds cannot be found the call throws and the error
						          // is swallowed, and the pause still takes effect.
						          GameObject.Find("Buttonsounds").transform.audio.PlayOneShot(GameObject.Find("Buttonsounds").transform.audio.clip);
						          
						     }catch{
						     }     
						         
						     
						            
						        }
						           
					        }  
				
		}
		   
		       
    }
 
	
	
}
