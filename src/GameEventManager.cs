/*
 * Static hub shared by every script: components subscribe to the game events, callers raise them
 * through the Trigger methods, and the static fields carry settings, counters and flags between
 * scripts without any instance.
 */
using UnityEngine;

public static class GameEventManager 
{
	public delegate void GameEvent();

	/// <summary>
	/// These events are static, so a subscriber stays in the invocation list until it unsubscribes.
	/// </summary>
	public static event GameEvent GameStart,GameRestart,GamePause,GameEnd,GameResume,GameOver;
	
	public static bool pause;
	public static bool paused;
	public static int levelSelected;
	public static int levelsPlayed;
	public static int currentLevel;
	public static int coinCount;
	public static int featherCount;
	public static int petelCount;

	public static float scorePercent;
	public static int noLifes; 
	public static float score;
	public static int noStars;
	public static bool death;
	public static int totalnoStars;
	public static float totalscore;
	public static bool initialized;
	public static object charmove;
	public static bool purchaseBool;
	public static bool enemyHook;
	public static bool cameraview;
	public static bool IsTinker;
	/// <summary>
	/// Sounds and music start enabled, and any bool not set here starts false and any int starts at
	/// zero.
	/// </summary>
	public static bool sounds=true;
	public static bool music=true;
	public static bool blinking;
	public static bool gameend;
	public static bool tinkerPowerpresed;
	public static bool invinciabilityPowerpresed;
	public static string tinkerPower="false";
	public static string invinciabilityPower="false";
		public static bool firstPage=true;
		public static bool endreached;
		public static string playerDir="none";
		public static bool  hooksound;
		
	public static void TriggerGameStart()
	{
		// The null check makes raising an event with no subscribers do nothing, and the other
		// Trigger methods follow the same pattern.
		if (GameStart != null) 
		{
			GameStart();
		}
	}
	public static void TriggerGameEnd()
	{
		if (GameEnd != null) 
		{
			GameEnd();
		}
	}
	public static void TriggerGameRestart()
	{
		if (GameRestart != null) 
		{
			GameRestart();
		}
	}
	
	public static void TriggerGameOver()
	{
		if (GameOver != null) 
		{
			GameOver();
		}
	}
	
	public static void TriggerGamePause()
	{
		if (GamePause != null) 
		{
			GamePause();
		}
	}

	public static void TriggerGameResume()
	{
		if (GameResume != null) 
		{
			GameResume();
		}
	}
}
