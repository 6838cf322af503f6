/*
 * Runs a step-by-step training sequence. Each trigger object carries this script, and a player
 * entering it shows a child panel of a named scene object, freezes time and advances the shared
 * GameEventManager.playerDir step. The step only advances when playerDir holds the value that
 * trigger expects, so the triggers have to be crossed in order. Update resumes play when the mouse
 * points at a tiltClose object.
 */
using UnityEngine;

public class TrainingTriggers : MonoBehaviour {
	
	private bool guibool;
	private RaycastHit hitInfo;
	public bool hit;

	void Start(){
		// Every instance runs this, and each one resets the shared step to "none" so the sequence
		// begins at its first trigger.
		GameEventManager.playerDir = "none";
	}
	void Update(){
		
		hitInfo = new RaycastHit();
		// The ray is cast from the mouse position every frame with no button check, so simply
		// pointing at a close object dismisses its panel.
		hit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hitInfo);
		if(hit==true){
			print(hitInfo.transform.name);
			if(hitInfo.transform.tag=="tiltClose"){
				// Hides the close object's parent, which is the panel being shown, and then
				// restores normal time.
				hitInfo.transform.parent.transform.gameObject.SetActive(false);
				GameEventManager.paused=false;
				Time.timeScale = 1.0f;	
			}
		} 

	}
	void OnTriggerEnter(Collider other){

		if(other.transform.tag=="Player"){
			if(transform.name=="1trigger"){
				// Each trigger acts only when playerDir matches its expected step. For example,
				// 2.trigger fires only after 1.1trigger has set "right", and it then sets "left"
				// so that 3trigger can follow.
				if(GameEventManager.playerDir=="none"){
					GameObject.Find("1").gameObject.SetActive(false);
					
				}
			} 
			if(transform.name=="1.1trigger"){
				if(GameEventManager.playerDir=="none"){

					GameObject.Find("1.3").transform.GetChild(0).gameObject.SetActive(true);
					Time.timeScale=0;
					GameEventManager.paused=true;
					guibool=true;
					GameEventManager.playerDir="right";
				}
			}
			if(transform.name=="2.trigger"){
				if(GameEventManager.playerDir=="right"){
					Time.timeScale=0;
					GameEventManager.paused=true;
					guibool=true;
					GameObject.Find("2").transform.GetChild(0).gameObject.SetActive(true);
					
					GameEventManager.playerDir="left";
				}
			}	
			if(transform.name=="3trigger"){
				if(GameEventManager.playerDir=="left"){
				
					// 3trigger sets playerDir back to "right", which would satisfy 2.trigger
					// again, so disabling 2.trigger keeps it from reopening its panel.
					GameObject.Find("2.trigger").transform.gameObject.SetActive(false);
					
					GameObject.Find("1.3").transform.GetChild(0).gameObject.SetActive(true);
					Time.timeScale=0;
					GameEventManager.paused=true;
					guibool=true;
					GameEventManager.playerDir="right";
				}
			} 	
			if(transform.name=="4trigger"){
				if(GameEventManager.playerDir=="right"){
					
					GameObject.Find("4").transform.GetChild(0).gameObject.SetActive(true);
					Time.timeScale=0;
					GameEventManager.paused=true;
					guibool=true;
					GameEventManager.playerDir="right";
				}
			} 
			if(transform.name=="5trigger"){
				if(GameEventManager.playerDir=="right"){
					GameObject.Find("4").transform.GetChild(0).gameObject.SetActive(false);
					GameObject.Find("5").transform.GetChild(0).gameObject.SetActive(true);
					Time.timeScale=0;
					GameEventManager.paused=true;
					guibool=true;
					GameEventManager.playerDir="right";
				}
			} 
			if(transform.name=="6trigger"){
				if(GameEventManager.playerDir=="right"){
					GameObject.Find("5").transform.GetChild(0).gameObject.SetActive(false);
					GameObject.Find("6th").transform.GetChild(0).gameObject.SetActive(true);
					Time.timeScale=0;
					GameEventManager.paused=true;
					guibool=true;
					// Setting the step back to "none" is what lets 7trigger fire.
					GameEventManager.playerDir="none";
				}
			}
			if(transform.name=="7trigger"){
				if(GameEventManager.playerDir=="none"){
					GameObject.Find("Arrow").transform.GetChild(0).gameObject.SetActive(true);
					GameObject.Find("message").transform.GetChild(0).gameObject.SetActive(true);

					Time.timeScale=0;
					guibool=true;
					GameEventManager.playerDir="none";
				}
			}

		}
	}
}
