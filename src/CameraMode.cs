/*
 * Turns taps on this HUD texture into a toggle between normal play and a frozen camera view. While
 * that view is on, a one-finger drag pans a chosen camera. Only the first touch is read each
 * frame, and the mode lives in the shared GameEventManager.cameraview flag. Panning along a
 * direction stops once the matching edge object's renderer becomes visible.
 */
using UnityEngine;

public class CameraMode : MonoBehaviour {
	
	/// <summary>
	/// The pan moves this camera's local position, so its parent defines the axes of movement.
	/// </summary>
	public Camera selectedCamera;
	
	void Start () {		
	}
	void Update ()
 	 {
     int tapCount = Input.touchCount;
     if (tapCount > 0)
     {
     print("touched");
     Touch touch = Input.GetTouch(0);
     if (guiTexture.HitTest(touch.position)&&touch.phase == TouchPhase.Began && guiTexture.enabled && !GameEventManager.paused && !GameEventManager.purchaseBool){
			
			print("touched");

			// On level index 2 a tap also hides a hint: the first child of "Arrow" before the
			// camera view is entered, or of "message" while it is on.
			if(Application.loadedLevel == 2){
			if(GameEventManager.cameraview == false){

					if (GameObject.Find("Arrow").transform.GetChild(0).gameObject.activeSelf ) {
						GameObject.Find("Arrow").transform.GetChild(0).gameObject.SetActive(false);
					}
				}else{

						if (GameObject.Find("message").transform.GetChild(0).gameObject.activeSelf ) {
							GameObject.Find("message").transform.GetChild(0).gameObject.SetActive(false);
						}
					}
			}
			
			if(guiTexture.texture.name =="ppg_hud_camera")
			{
				if(GameEventManager.cameraview == false){
					GameEventManager.cameraview = true;
					// Setting timeScale to 0 freezes timed play, but Update and touch input keep
					// running, so the pan code below still works.
					Time.timeScale=0;
				}else{
					GameEventManager.cameraview = false;
					Time.timeScale=1;
				}
			}
		}
		// This block sits inside the touch-count check, so it runs only on frames with at least
		// one touch.
		if(GameEventManager.cameraview == true){
			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					// Dragging left moves the camera 1.5 units right on each moved frame until
					// "rightend" is seen. The next three blocks mirror this, moving 1 unit per
					// frame vertically.
					if(Input.GetTouch(0).deltaPosition.x < 0 && ! GameObject.FindGameObjectWithTag ("rightend").renderer.isVisible )
					{
						selectedCamera.transform.localPosition = new Vector3 (selectedCamera.transform.localPosition.x + 1.5f , selectedCamera.transform.localPosition.y , selectedCamera.transform.localPosition.z );
					}
				}
			}
			
			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					if(Input.GetTouch(0).deltaPosition.x > 0 && ! GameObject.FindGameObjectWithTag ("leftend").renderer.isVisible )
					{
						selectedCamera.transform.localPosition = new Vector3 (selectedCamera.transform.localPosition.x - 1.5f , selectedCamera.transform.localPosition.y , selectedCamera.transform.localPosition.z );
					}
				}
			}

			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					if(Input.GetTouch(0).deltaPosition.y < 0 && ! GameObject.FindGameObjectWithTag ("topend").renderer.isVisible)
					{
						selectedCamera.transform.localPosition = new Vector3 (selectedCamera.transform.localPosition.x  , selectedCamera.transform.localPosition.y + 1f , selectedCamera.transform.localPosition.z );
					}
				}
			}
			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					if(Input.GetTouch(0).deltaPosition.y > 0 && ! GameObject.FindGameObjectWithTag ("bottomend").renderer.isVisible )
					{
						selectedCamera.transform.localPosition = new Vector3 (selectedCamera.transform.localPosition.x , selectedCamera.transform.localPosition.y - 1f, selectedCamera.transform.localPosition.z );
					}
				}
			}
		}
	}
	}
}
