using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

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
		typeof(GameEventManager).TypeInitializer.Invoke(null, null);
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

	protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A GUI texture at its own 10 x 10 pixel square, left edge at x.</summary>
	protected static GUITexture Gui(string name, string texture, GameObject parent = null, float x = 0, float y = 0)
	{
		GUITexture gui = Make(name, parent).AddComponent<GUITexture>();
		gui.texture = new Texture2D { name = texture };
		gui.pixelInset = new Rect(x, y, 10, 10);
		return gui;
	}

	protected static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	protected static AudioSource Sound(GameObject go, string clip = null)
	{
		AudioSource audio = go.AddComponent<AudioSource>();
		audio.clip = clip == null ? null : new AudioClip { name = clip };
		return audio;
	}

	protected static void Frames(int count = 1, float seconds = 1 / 30f)
	{
		for (int i = 0; i < count; i++)
			Engine.Step(seconds);
	}

	protected static Vector3 Centre(GUITexture gui)
	{
		Rect r = gui.GetScreenRect();
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}

	/// <summary>Releases the mouse button over the GUI texture, for one frame.</summary>
	protected static void Click(GUITexture gui)
	{
		Input.mousePosition = Centre(gui);
		Input.mouseUp = true;
		Frames();
	}

	protected static void Touch(Vector3 at, TouchPhase phase, float dx = 0, float dy = 0)
	{
		Input.touches.Add(new Touch { position = at, phase = phase, deltaPosition = new Vector2(dx, dy) });
		Frames();
	}

	protected static void Key(KeyCode key)
	{
		Input.keysDown.Add(key);
		Frames();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>How many log lines read exactly so.</summary>
	protected int Lines(string line) { return log.ToString().Split('\n').Count(l => l.TrimEnd('\r') == line); }
}
