using UnityEngine;

/// <summary>
/// Eases the camera from its start position toward a fixed end point while the player runs right.
/// </summary>
public class CameraFollowScript : MonoBehaviour {
	
	public Transform target;
	public float smooth = 5.0f;
	public float cspeed = 10f;
	public GUIText text1;
	private float speed = 20;
	private CharacterMovement charmov;
	private Vector3 CamSpeed;
	private float speedVal = 0;
	private float distance = 0;
	private string dir = string.Empty;
	private string prevdir = string.Empty;
	private bool distanceAdded = false;
	private float distanceAdd = 0;
	private bool cameraFollow=false;
	private float xDistance=0,yDistance=0;
	private bool camAdvance;
	private Vector3 startMarker;
	private Vector3 endMarker;
	private float startTime;
	private float journeyLength;
	private Vector3 velocity = Vector3.zero;
	private float dampTime = 0.001f;
	
	// Use this for initialization
	void Start () {
		
		speed = 20;
		speedVal = 0;
		distance = 0;
		dir = string.Empty;
		prevdir = string.Empty;
		distanceAdded = false;
		distanceAdd = 0;
		cameraFollow = false;
		xDistance=0;yDistance=0;
		
		velocity = Vector3.zero;
		dampTime = 0.001f;
		camAdvance=false;
		cspeed=10;
		smooth=5;
		
		xDistance=transform.position.x-target.position.x;
		yDistance=target.position.y-transform.position.y;
		
		CamSpeed = Vector3.zero;		
		charmov=target.transform.GetComponent<CharacterMovement>();
		
        startMarker= transform.position;
        endMarker = new Vector3(transform.position.x,transform.position.y, transform.position.z);
		
		// World point at screen x = 200 pixels, at the player's screen height, measured once at
		// start; the camera keeps its own depth.
		Vector3 playerInWorld=camera.ScreenToWorldPoint ( new Vector3(200,camera.WorldToScreenPoint(target.position).y,camera.WorldToScreenPoint(target.position).z)); 
	    endMarker=new Vector3(playerInWorld.x,playerInWorld.y,transform.position.z);
        startTime = Time.time;
		journeyLength = Vector3.Distance(startMarker, endMarker);
	}
	
	void Update() {
		// Zero horizontal input counts as right.
		if(charmov.dir.x >=0)
		{
			dir = "right";
		}
		if(charmov.dir.x < 0)
		{
			dir = "left";
		}
		
		if(dir=="right"){
		if(camera.WorldToScreenPoint(target.position).x>=200 && charmov.canAccelerate && !cameraFollow)
		{
					// The journey is timed from its first frame. Example: journeyLength 20, cspeed 10,
					// one second elapsed gives fraction 0.5; Lerp clamps past 1, so the camera stops at
					// endMarker.
					if(!camAdvance){
						camAdvance = true;
						startTime = Time.time;
					}
					float distCovered = (Time.time - startTime) * cspeed;
					float fracJourney = distCovered / journeyLength;
					transform.position = Vector3.Lerp(startMarker, endMarker, fracJourney);
			
			// DontRequireReceiver avoids an error when nothing on this object handles SetEnabled.
			SendMessage("SetEnabled" , false,SendMessageOptions.DontRequireReceiver);
			// Once the journey is complete, FollowPlayer takes over the camera.
			if(fracJourney >= 1){
				cameraFollow = true;
				SendMessage("SetEnabled" , true,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	}
}
