/*
 * Pages the level menu with two arrows. Releasing the mouse over either arrow hides all 16 level
 * buttons, slides the feather from one edge to the other, and sets GameEventManager.firstPage,
 * which LevelTouchSelection reads to bring back the matching eight.
 */
using UnityEngine;

public class LevelButtons : MonoBehaviour {
	public GUITexture feather;
	private float xVelocity = 0.0F;
	bool move;
	float target;
	float smoothTime = 0.5f;
	// Use this for initialization
	void Start () {
		move=false;
	}
	
	// Update is called once per frame
	void Update () {
		if((guiTexture.HitTest(Input.mousePosition) && Input.GetMouseButtonUp(0) && guiTexture.enabled==true)){
			if(guiTexture.name == "leftarrow"){
				feather.transform.position = new Vector3(-0.6f,feather.transform.position.y,feather.transform.position.z);
				move=true;
				target = 1.6f;
				for(int i=0;i<16;i++){
					GameObject.Find("Levels").transform.GetChild(i).gameObject.SetActive(false);
					}
					GameEventManager.firstPage=true;
				
			}
			if(guiTexture.name == "rightarrow"){
				feather.transform.position = new Vector3(1.6f,feather.transform.position.y,feather.transform.position.z);
				move=true;
				target = -0.6f;
				for(int i=0;i<16;i++){
					GameObject.Find("Levels").transform.GetChild(i).gameObject.SetActive(false);
					}
					GameEventManager.firstPage=false;
			}
		}
		if(move){
			// Once move is set it stays true, so SmoothDamp keeps easing x toward the target every
			// frame, taking about half a second.
			float xPos = Mathf.SmoothDamp(feather.transform.position.x,target,ref xVelocity,smoothTime);
			feather.transform.position = new Vector3(xPos,feather.transform.position.y,feather.transform.position.z);
		}
	}
}
