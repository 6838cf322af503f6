/*
 * Plays this object's default animation clip with a laugh sound, and ShowEnemy destroys the whole
 * object.
 */
using UnityEngine;

public class EnemyHookAnim : MonoBehaviour {

	

	private void PlayEnemyAnim()
	{
		animation.Play (animation.clip.name);
		Playsound ();
		print ("dafhashfjgdshfjgdksfg");
	}
	private void ShowEnemy()
	{
		Destroy (transform.gameObject);
	}
	private void Playsound()
	{
		if(!GameEventManager.hooksound)
		{
			print ("dafhashfjgdshfjgdksfgPlaysound");
			// Setting the shared static flag first makes later calls from any instance skip the
			// laugh.
			GameEventManager.hooksound=true;
			AudioClip laugh;
			
			laugh =  Resources.Load("Hook_Laugh") as AudioClip;
			
			GameObject.Find("peterpan").transform.audio.PlayOneShot(laugh);
		}
	}
}
