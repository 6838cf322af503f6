// Stand-in for the ad plug-in: no ad service. It records the banner that Instantiate asks for and
// whether ads are enabled and shown, and writes each call to the log.
using UnityEngine;

public class AdvertisementHandler
{
	public enum AdvSize { BANNER }
	public enum AdvOrientation { HORIZONTAL }
	public enum Position { BOTTOM, CENTER_HORIZONTAL }
	public enum AnimationInType { SLIDE_IN_LEFT }
	public enum AnimationOutType { FADE_OUT }
	public enum LevelOfDebug { LOW }

	public static string banner;
	public static bool addsEnabeld;
	public static bool addsHide;

	public static void Instantiate(string publisherId, AdvSize size, AdvOrientation orientation, Position vertical, Position horizontal,
		bool testMode, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug debug)
	{
		banner = size + " " + orientation + " " + vertical + " " + horizontal;
		Debug.Log("ads: banner " + banner);
	}

	public static void EnableAds() { addsEnabeld = true; Debug.Log("ads: enabled"); }
	public static void DisableAds() { addsEnabeld = false; Debug.Log("ads: disabled"); }
	public static void ShowAds() { addsHide = true; Debug.Log("ads: show"); }
	public static void HideAds() { addsHide = false; Debug.Log("ads: hide"); }
}
