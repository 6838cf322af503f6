/*
 * Shows GameEventManager.noLifes on three child icons every frame, one icon per life.
 */
using UnityEngine;

public class LifeScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The loop only turns icons on. The cases below for 0 to 3 lives also turn the rest off,
		// so losing a life hides its icon; at least three children are expected.
		for(int i=0;i<GameEventManager.noLifes;i++)
		{
			transform.GetChild(i).gameObject.SetActive(true);
		}
		if(GameEventManager.noLifes==0){
					transform.GetChild(0).gameObject.SetActive(false);
					transform.GetChild(1).gameObject.SetActive(false);
					transform.GetChild(2).gameObject.SetActive(false);
					}
					if(GameEventManager.noLifes==1){
					transform.GetChild(0).gameObject.SetActive(true);
					transform.GetChild(1).gameObject.SetActive(false);
					transform.GetChild(2).gameObject.SetActive(false);
					}
					if(GameEventManager.noLifes==2){
					transform.GetChild(0).gameObject.SetActive(true);
					transform.GetChild(1).gameObject.SetActive(true);
					transform.GetChild(2).gameObject.SetActive(false);
					}
					if(GameEventManager.noLifes==3){
					transform.GetChild(0).gameObject.SetActive(true);
					transform.GetChild(1).gameObject.SetActive(true);
					transform.GetChild(2).gameObject.SetActive(true);
					}
	   
	}
}
