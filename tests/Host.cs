using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Scenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What each test starts from: an empty scene, no saved settings, the scripts' shared state
/// as at launch, and the log captured. Helpers build objects and give input as a player would.</summary>
public abstract class Host : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected Host()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		foreach (FieldInfo field in typeof(GameEventManager).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		GameEventManager.sounds = GameEventManager.music = GameEventManager.firstPage = true;
		GameEventManager.tinkerPower = GameEventManager.invinciabilityPower = "false";
		GameEventManager.playerDir = "none";
		AdvertisementHandler.banner = null;
		AdvertisementHandler.addsEnabeld = AdvertisementHandler.addsHide = false;
		Time.timeScale = 1;
		Input.acceleration = Input.mousePosition = Vector3.zero;
		Screen.width = 800;
		Screen.height = 480;
		Application.loadedLevel = 0;
		Application.quitRequested = false;
		GUI.matrix = Matrix4x4.identity;
		Resources.assets.Clear();
		Console.SetOut(log);
	}

	public void Dispose() { Console.SetOut(console); }

	protected static void Frames(int count = 1)
	{
		for (int i = 0; i < count; i++)
			Engine.Step(Frame);
	}

	/// <summary>Runs frames until the condition holds, a minute of frames at most.</summary>
	protected static void Until(Func<bool> condition)
	{
		for (int i = 0; i < 1800 && !condition(); i++)
			Frames();
		Assert.True(condition());
	}

	protected static void Key(KeyCode key)
	{
		Input.keysDown.Add(key);
		Frames();
	}

	/// <summary>How many log lines read exactly so.</summary>
	protected int Lines(string line) { return log.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line); }
}
