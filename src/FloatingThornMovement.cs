/*
 * Slides the object each frame, left when leftright is set and down when updown is set, scaled by
 * Time.deltaTime, for as long as playerCollided stays false.
 */
using UnityEngine;
public class FloatingThornMovement : MonoBehaviour {
	public bool updown;
	public bool leftright;
	[System.NonSerialized]
	public bool playerCollided;	
	public float move=3.0f;
	// Use this for initialization
	void Start () {
	playerCollided=false;
		
	}
	
	// Update is called once per frame
	void Update ()  {
		if (playerCollided==false)
		{
					
				if (leftright){
					transform.position = transform.position+ (new Vector3(-move,0,0)*Time.deltaTime);
				}
				if(updown){
					 transform.position = transform.position+ (new Vector3(0,-move,0)*Time.deltaTime);
				}
		}
	}
	void OnTriggerEnter(Collider other) {
		
	}	
	
	
	void OnCollisionEnter(Collision col)
	{
		
	}
	
	public void reverse()
	{
		// Negating the speed flips direction on both axes: move 3 becomes -3, so the object then
		// travels right and up instead.
		move=move*-1;
	}
}
