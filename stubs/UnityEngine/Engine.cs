// Stand-in for the Unity engine's player loop: the host side that builds scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal float resumeAt;
			internal int frame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame;

		/// <summary>One frame: Awake and Start for new behaviours, Update, coroutines, triggers,
		/// LateUpdate, OnGUI, animation time, visibility messages; then this frame's input is emptied.</summary>
		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Behaviour> behaviours = Live<Behaviour>();
			foreach (MonoBehaviour b in behaviours.OfType<MonoBehaviour>().Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (Behaviour b in behaviours.Where(b => !b.started && b.enabled))
			{
				b.started = true;
				if (b is Animation a && a.playAutomatically && a.clip != null)
					a.Play(a.clip.name);
				Call(b, "Start");
			}
			Each("Update");
			foreach (Routine r in routines.ToList())
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.resumeAt)
				{
					routines.Remove(r);
					Resume(r);
				}
			Triggers();
			Each("LateUpdate");
			Each("OnGUI");
			foreach (Animation a in Live<Animation>())
				a.Advance(Time.deltaTime);
			foreach (Renderer r in Live<Renderer>().Where(r => r.isVisible != r.wasVisible))
			{
				r.wasVisible = r.isVisible;
				Send(r.gameObject, r.isVisible ? "OnBecameVisible" : "OnBecameInvisible", null);
			}
			ClearInput();
		}

		/// <summary>The scene ends: every object and coroutine goes.</summary>
		public static void Clear()
		{
			foreach (GameObject go in scene.ToList())
				if (go.transform.parent == null)
					go.Remove();
			scene.Clear();
			routines.Clear();
			touching.Clear();
			Application.levelRequested = -1;
			ClearInput();
		}

		static void ClearInput()
		{
			Input.touches.Clear();
			Input.mouseUp = false;
			Input.keysDown.Clear();
			Input.buttonsUp.Clear();
		}

		/// <summary>Takes a host-built object and its children out of the scene, to be copied by Instantiate.</summary>
		public static void Prefab(GameObject go)
		{
			scene.Remove(go);
			foreach (Transform child in go.transform)
				Prefab(child.gameObject);
		}

		internal static List<T> Live<T>() where T : Component
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy)
					Call(b, method);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Calls the named method (any access, 0 or 1 argument) if the script has it; an
		/// exception is written to the log, as the engine does, and the frame goes on.</summary>
		static bool Call(Component target, string method, object value = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo info))
			{
				for (Type t = type; t != null && info == null; t = t.BaseType)
					info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
				methods[(type, method)] = info;
			}
			if (info == null)
				return false;
			try
			{
				info.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + type.Name + "." + method);
			}
			return true;
		}

		/// <summary>Calls the method on every script of the object; true when one has it.</summary>
		internal static bool Send(GameObject go, string method, object value)
		{
			bool heard = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				heard |= Call(b, method, value);
			return heard;
		}

		/// <summary>With no receiver and RequireReceiver, an error line in the log.</summary>
		internal static void Heard(bool heard, string method, SendMessageOptions options, string sender)
		{
			if (!heard && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + method + " has no receiver! (" + sender + ")");
		}

		internal static void Resume(Routine r)
		{
			r.frame = frame;
			try
			{
				if (!r.steps.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.Log(e.GetType().Name + ": " + e.Message + " in a coroutine of " + r.owner.GetType().Name);
				return;
			}
			r.resumeAt = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			routines.Add(r);
		}

		/// <summary>Boxes that start or stop overlapping, one a trigger and one side carrying a
		/// CharacterController or Rigidbody, send OnTriggerEnter/OnTriggerExit to both objects.</summary>
		static void Triggers()
		{
			List<Collider> colliders = Live<Collider>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (Moves(a.transform) || Moves(b.transform))
						&& !Within(a.transform, b.transform) && !Within(b.transform, a.transform) && Collider.Overlap(a, b))
						now.Add((a, b));
				}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
				Pair(pair, "OnTriggerEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
				Pair(pair, "OnTriggerExit");
			touching = now;
		}

		static void Pair((Collider a, Collider b) pair, string method)
		{
			if (pair.a.gameObject.inScene)
				Send(pair.a.gameObject, method, pair.b);
			if (pair.b.gameObject.inScene)
				Send(pair.b.gameObject, method, pair.a);
		}

		static bool Moves(Transform t)
		{
			for (; t != null; t = t.parent)
				if (t.GetComponent<CharacterController>() != null || t.GetComponent<Rigidbody>() != null)
					return true;
			return false;
		}

		internal static bool Within(Transform t, Transform ancestor)
		{
			for (; t != null; t = t.parent)
				if ((object)t == ancestor)
					return true;
			return false;
		}
	}
}
