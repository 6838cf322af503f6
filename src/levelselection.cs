/*
 * Handles one level button. The first touch on it reads the level number from the texture name's
 * last underscore part and loads that level's scene. Each frame it also maps Escape on scene 1 to
 * scene 0 and sets the music volume from GameEventManager.music.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	private bool levelTouched;
	
	void Start()
	{
		levelTouched=false;
		 System.GC.Collect();
		 Time.timeScale=1;

		 
		
	}
	
	void Update()
	{
		
		if(Input.GetKeyDown(KeyCode.Escape))
			{
				print("press");
				if(Application.loadedLevel==1)
				{
				Application.LoadLevelAsync(0);
				}
				
			}
		
		if(GameEventManager.music== true)
{
GameObject.FindWithTag("music").transform.audio.volume=1;
}

else
{
GameObject.FindWithTag("music").transform.audio.volume=0;
}
		
		
		int noTouches = Input.touchCount;
		
		if(noTouches>0)
		{
			   Touch touch = Input.GetTouch(0);
			   print("level tpvuu");
			 
			    if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began && !levelTouched)    
			        {
			        // The flag is set before the lock check, so once touched, this button ignores
			        // every later touch.
			        levelTouched=true;
			        print("level ytjuyuuiyui");
			        
			        
			       string fullLevelName = guiTexture.texture.name;
			      string levelChoosen = fullLevelName.Substring(fullLevelName.LastIndexOf('_') + 1);
			       if(levelChoosen!="lock"){
			        GameEventManager.levelSelected=int.Parse(levelChoosen);
			        GameEventManager.currentLevel=int.Parse(levelChoosen);
					
					 System.GC.Collect();
					// Scenes are offset by one, so level 3 loads scene 4.
					Application.LoadLevelAsync(GameEventManager.levelSelected+1);
					
			       }
			       }
			        
			    }	
		}
	
}
