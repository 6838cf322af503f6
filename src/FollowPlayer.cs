/*
 * Makes this object trail its target with smoothing, keeping the horizontal and vertical gaps
 * measured at start. Nothing moves until SetEnabled(true), which re-measures the horizontal gap
 * first. After that, LateUpdate eases toward the goal once Update has run for the frame.
 */
using UnityEngine;
public class FollowPlayer : MonoBehaviour {
	public Transform target;
	private float xDistance;
	private float yDistance;
	public float smoothTime = 0.3f;
	private float yVelocity = 0.0f ;
	private float xVelocity = 0.0f ;
	private CharacterMovement charmov;
	private bool fenabled= false;
	public GUIText  text1;
 	private Vector3 newpos;
 	private Vector3 velocity=Vector3.zero;
 	public float dampTime=0.15f;
	// Use this for initialization
	void Start () {
		
		// Both gaps are stored as absolute values, so LateUpdate decides later which side of the
		// target the follower sits on.
		if(transform.position.x >target.position.x)
		{
			xDistance=transform.position.x-target.position.x;
		}
		else
		{
			xDistance=target.position.x-transform.position.x;
		}
		
		if(transform.position.y >target.position.y)
		{
			yDistance=transform.position.y-target.position.y;
		}
		else
		{
			yDistance=target.position.y-transform.position.y;
		}
		
		charmov = target.transform.GetComponent<CharacterMovement>();
	
		newpos=new Vector3(target.position.x+xDistance,target.position.y+yDistance, transform.position.z);
	}
	
	// Update is called once per frame
	void LateUpdate () {
	if(fenabled)
		{
		
		// The follower keeps to its current side: at x 10 with the target at 4 the gap is 6, so a
		// target at 5 gives a goal of 11. The y goal is always yDistance above the target.
		if(transform.position.x > target.position.x)
		{
			
		newpos=new Vector3(target.position.x+xDistance,target.position.y+yDistance, transform.position.z);
		transform.position = Vector3.SmoothDamp(transform.position, newpos, ref velocity, dampTime);
		
		}
		
		else
		{
			
			newpos=new Vector3(target.position.x-xDistance,target.position.y+yDistance, transform.position.z);
		transform.position = Vector3.SmoothDamp(transform.position, newpos, ref velocity, dampTime);
		
		}
		
		}
	
	}
	
	void SetEnabled(bool enable)
	{
		
			if(transform.position.x >target.position.x)
		{
			xDistance=transform.position.x-target.position.x;
		}
		else
		{
			xDistance=target.position.x-transform.position.x;
		}
		fenabled = enable;
	
	}
	
}
