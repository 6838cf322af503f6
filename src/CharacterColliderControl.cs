/*
 * Handles what the player's CharacterController hits and which trigger volumes it enters, writing
 * results into the CharacterMovement on the same object and into GameEventManager's shared
 * counters. Landing straight down on a "jumping_flower" lowers a cushion joint by 0.5 and may push
 * the flower's rigidbody. Update then raises the joint back after a delay. Other tagged hits stop
 * vertical motion, cost a life, play petal animations or end the level. Triggers collect items or
 * kill the player.
 */
using UnityEngine;
using System.Collections;

public class CharacterColliderControl : MonoBehaviour {
		
		private Transform rootSpring;
		private Transform deformNode;
		private bool deformed=false;
		private float deformedTime=0;
		private CharacterMovement charMove;
		private float deformedamt=0;
		private float deformedtot=0;
		
		private ForceMode forceMode = ForceMode.VelocityChange;
		private float pushPower = 10.0f;
		private Vector3 deformPos = Vector3.zero;
		/// <summary>
		/// Set once the flower's rigidbody has been pushed, so each squash pushes it at most once.
		/// It is cleared when the cushion has fully risen.
		/// </summary>
		private bool deformeVel=false;
		private float deformY = 0;
		
		private Transform parentNode;
		
		void Start()
		{
			charMove = transform.GetComponent<CharacterMovement>();
			
			forceMode = ForceMode.VelocityChange;
		         pushPower = 10.0f;
			 deformPos = Vector3.zero;
			deformNode = null;
			deformed=false;
			deformedTime=0;
			deformedamt=0;
			deformedtot=0;
			deformeVel=false;
			deformY = 0;
		}
		
		void Update()
		{
			if(GameEventManager.paused == false)
			{				
			if(deformNode != null)
			{
			// Recovery starts 0.4 s after the squash and raises the joint 0.025 per frame
			// (subtracting a negative amount) until the total reaches deformY. For example, a
			// deformY of 0.5 takes 20 frames, after which all squash state resets.
			if(deformed && Time.time >= deformedTime+0.4 )
			{
				if(deformedtot >= deformY)
				{
					deformed=false;
					deformeVel=false;
					deformedTime=0;
					deformedamt=0;
					deformedtot=0;
					return;
				}
				
				deformedamt=0.025f;

				deformPos=Vector3.zero;
				deformPos=deformNode.transform.position;
				deformPos.y-=-deformedamt;
				deformNode.transform.position=deformPos;
				deformedtot+=deformedamt;	
			}
			}
			}

		}
		
		/// <summary>
		/// Returns the ancestor just below the hierarchy root. For root A, child B and grandchild
		/// C, getParent(C) gives B, while a transform with no parent is returned as is.
		/// </summary>
		Transform getParent(Transform child)
		{
		Transform parent=child;
		while(child.parent!=null ){
			parent=child;
			child=child.parent;
		}
		return parent;
		}
		
		void OnControllerColliderHit(ControllerColliderHit hit) {
			if(GameEventManager.paused == false)
			{
			charMove.hittag=hit.transform.tag;
			
				if(hit.transform.tag == "base")
				{
					charMove.moveDirection.y = 0;
					print("Base Hitted");
				}
				if(hit.transform.tag == "spike")
				{
					charMove.moveDirection.y = 0;
					transform.SendMessage("lifeLost");
					print("spike Hitted");
				}
				
				if(hit.transform.tag == "poping")
				{
				}
				
				
				// Handles only a downward contact while collisionPlatform is false. The joint
				// named "cussion_a_Jnt" or "cussion_02_Jnt" under the flower's top object becomes
				// the node to squash.
				if(hit.transform.tag == "jumping_flower" && charMove.collisionPlatform == false && charMove.flags == CollisionFlags.CollidedBelow)
				{
					if(charMove.grounded)
						charMove.collisionPlatform = true;
					deformNode = null;
					parentNode = getParent(hit.transform.parent);
								
						foreach( Transform child in parentNode.transform.GetComponentsInChildren<Transform>() )
						{
							if( child.name == "cussion_a_Jnt" || child.name == "cussion_02_Jnt" )
							{
								deformNode = child;
								break;
							}
						}
						
			if(!deformed){
				if(hit.moveDirection.y< 0){
					// The squash needs a purely vertical hit while falling. deformY then holds how
					// far below its recorded start height the joint sits.
					if(hit.moveDirection.x==0 && charMove.moveDirection.y < 0)
					{
						hit.transform.GetComponent<JumpTextureController>().ChangeTexture();
						
						deformPos=Vector3.zero;
						deformPos=deformNode.transform.position;
						deformPos.y-=0.5f;
						deformNode.transform.position=deformPos;
						deformY = deformNode.GetComponent<PlatformYPos>().startYpos - deformNode.transform.localPosition.y;
						deformed=true;
						deformedTime=Time.time;
					}
				}
			}
				
			Rigidbody rigidBody = null;
			rigidBody=parentNode.transform.rigidbody;
			// no rigidbody
			if (rigidBody == null||rigidBody.isKinematic )
			   return;
			if (hit.moveDirection.y< 0)
			{	
			    
                Vector3 pushDir = Vector3.zero;
				if(hit.moveDirection.x==0 && !deformeVel && charMove.moveDirection.y < 0 )
				{
				if( hit.transform.parent.tag!="noforce" )
				{
                pushDir.y = hit.moveDirection.y;              
                rigidBody.AddForce(pushDir * pushPower, forceMode);
				deformeVel = true;
				}
				}
			
			}
			if(charMove.launched==true && charMove.canAccelerate==false)
			{
			charMove.moveDirection.x=0;
			charMove.canAccelerate=true;
			}
				
			}
			else if(hit.transform.tag != "launchpad")
			{
			charMove.moveDirection.x=0;
			charMove.canAccelerate=true;
			}

			if(hit.transform.tag == "petels"){
				
			if(hit.moveDirection.y< 0 )
			{
				if(hit.moveDirection.x==0)
				{
					if(hit.transform.position.x > transform.position.x)
					{
						// rotation.y is the quaternion's y component, not an angle. Together with
						// the flower's side, it picks the front or back petal animation.
						if(transform.rotation.y>-0.5)
						{
								charMove.PetelAnimationback();
						}
						else{
								charMove.PetelAnimationfront();
						}
					}
					else
					{
						if(transform.rotation.y>-0.5)
						{
								charMove.PetelAnimationfront();
						}
						else{
								charMove.PetelAnimationback();
						}
					}
				}
			}
			}
			
			if(hit.transform.tag == "jumping_flower")
			{
				if(hit.moveDirection.y >= 0)
				{
					charMove.moveDirection.y = 0;
				}
			}
			
			if(hit.transform.tag == "endPlatform"){
					charMove.moveDirection.y = 0;
					// The endreached flag lets the delayed coroutine start only once, however long
					// the player stays on the platform.
					if(!GameEventManager.endreached)
						StartCoroutine(waitforscore(1.0f));
					GameEventManager.endreached = true;
					if(GameObject.Find("Animations").transform.GetChildCount() > 1){
						charMove.animation.Play("happy");
					}else{
						charMove.animation.Play("idle");
					}
				}
		}
		}
		
		void OnTriggerEnter(Collider other) {		
			// Any exception in these branches is caught and discarded, so later tag checks for
			// that collider are skipped.
			try{
				
			if(other.transform.tag == "bullet")
			{
					charMove.moveDirection.y = 0;
					transform.SendMessage("lifeLost");
			}
			
			if(other.transform.tag == "coins")
			{
				StartCoroutine(charMove.scoreChange(100));
				GameEventManager.coinCount++;
				 Destroy(other.gameObject);
			}
		
		
			if(other.transform.tag == "feather")
			{
				
				GameEventManager.featherCount++;
			    StartCoroutine(charMove.scoreChange(1000));
			    Destroy(other.gameObject);
			}
				
			if(other.transform.tag == "powerPetel")
			{
				GameEventManager.petelCount++;
				Destroy(other.gameObject);
			}
			
			// Stores the invincibility flag as the string "true", makes the HUD icon fully opaque
			// and resets the saved petal count to 0.
			if(other.transform.tag == "amazingFlower")
			{
				GameEventManager.invinciabilityPower = "true";
				PlayerPrefs.SetString("invinciabilityPower",GameEventManager.invinciabilityPower);
		
				Color tempcolor = GameObject.FindGameObjectWithTag ("invince_pwr").transform.guiTexture.color;
				tempcolor.a = 1.0f;
				GameObject.FindGameObjectWithTag ("invince_pwr").transform.guiTexture.color = tempcolor;
				GameEventManager.petelCount = 0;
				PlayerPrefs.SetInt("petelCount",GameEventManager.petelCount);
				Destroy(other.gameObject);
			}
				
			if(other.transform.tag=="deathTrigger")
			{
				charMove.death();
			}
			}catch{}

		}
		/// <summary>
		/// With more than one child under "Animations" this ends in game over, otherwise in the
		/// normal game end, matching the happy or idle animation played on landing.
		/// </summary>
		IEnumerator waitforscore(float times){
			yield return new WaitForSeconds(times);
			if(GameObject.Find("Animations").transform.GetChildCount() > 1){
				GameEventManager.TriggerGameOver();
			}else{
				GameEventManager.TriggerGameEnd();
			}
		}
		
		private void GameResume() {
		}

		private void GamePause() {
		}

		private void GameEnd() {
		}

		private void GameRestart() {
		}
		


}
