/*
 * Plays this object's AudioSource and a one-shot clip picked by the name of whatever enters its
 * trigger. The global GameEventManager.sounds flag and a local pause flag gate the sound. Update
 * resets the volume every frame, becoming visible or invisible starts or stops the source, and
 * GamePause and GameResume toggle pause.
 */
using UnityEngine;

public class Flowerlsounds : MonoBehaviour {
	public AudioClip GroundFlower;
	public AudioClip coins;
	public AudioClip FloatingFlower;
	public AudioClip FloatingThrons;
	public AudioClip ShootingFlower;
	public AudioClip PetalCollection;
	public AudioClip fall;
	public AudioClip spiralFlower;
	public AudioClip woodenLog;
	
	public bool pause;
	// Use this for initialization
	void  Start (){
	pause=false;
}

	// Update is called once per frame
	void Update () {
	if (pause==true)
	{
	transform.audio.volume=0;
	}
	else
	{
	transform.audio.volume=1;
	
	}
	
	// This check runs after the one above and overrides it, so each frame the volume ends at 1
	// only when sounds are on and pause is false.
	if(GameEventManager.sounds== true && pause==false)
	{
	transform.audio.volume=1;
	}
	
	else
	{
	transform.audio.volume=0;
	}
		
	}
	
	Transform getParent(Transform child)
{
   Transform prevChild = child;
   while(child.parent != null)
   {
      prevChild = child;
      child = child.parent;
   }
   return prevChild;
}
	
	/// <summary>
	/// Names are compared exactly, so at most one branch matches per collider, and petal_geo and
	/// sacredfeather_geo share the PetalCollection clip.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.transform.name =="jp_ground_geo")
		{
			// Play starts the source's own clip whatever the sounds flag says, while playsound
			// adds the matched clip only when sounds is on.
			transform.audio.Play() ;
			playsound(GroundFlower);
		
			
		}
		if(other.transform.name =="coin_geo")
		{
			transform.audio.Play() ;
			playsound(coins);
			
		}
		
		if(other.transform.name == "jp_floating_geo")
		{
			transform.audio.Play() ;
			playsound(FloatingFlower);
		}
		
		if(other.transform.name =="floating_thorns_geo")
		{
			transform.audio.Play() ;
			playsound(FloatingThrons);
		}
		if (other.transform.name =="jp_spiral_geo")
		{
		transform.audio.Play() ;
		playsound(spiralFlower);
		}
		
		
		if(other.transform.name =="petal_geo")
		{
			transform.audio.Play() ;
			playsound(PetalCollection);
		}
		if(other.transform.name =="sacredfeather_geo")
		{
			transform.audio.Play() ;
			playsound(PetalCollection);
		}
		if(other.transform.name =="platform_geo")
		{
			transform.audio.Play() ;
			playsound(woodenLog);
		}
		if(other.transform.name=="Death Trigger")
		{
			transform.audio.Play() ;
			playsound(fall);
		}		
			
	}
	
	void  OnBecameVisible (){
		
		if(GameEventManager.sounds== true)
			{transform.audio.Play() ;
		}
		
	}
	
	void  OnBecameInvisible (){
		print("==>>?? "+getParent(transform));
		transform.audio.Stop();
		
}
	
	
	public void playsound(AudioClip snd)
{
	try{
		if(GameEventManager.sounds==true)
		{
		audio.PlayOneShot(snd);
		}
	}catch{
	}	
}


	
	void GamePause()
	{
	pause=true;
	try{
	transform.audio.volume=0;
	}
	catch{
	}
	
	}
	void GameResume()
	{
	pause=false;
	try{	
	transform.audio.volume=1;
	}catch{
	}
	
	}
	
	
}
