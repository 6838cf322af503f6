// Stand-in for the Unity engine's components, assets and box physics: GUI textures and texts,
// renderers, animation, sound, rigidbodies, colliders, the character controller and the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	/// <summary>Screen rect = (position.x × Screen.width + pixelInset.x, position.y × Screen.height +
	/// pixelInset.y, pixelInset.width, pixelInset.height).</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public int fontSize;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		bool seen;
		/// <summary>Set by the host; a disabled renderer is not visible. The engine sends
		/// OnBecameVisible/OnBecameInvisible when it changes.</summary>
		public bool isVisible { get { return enabled && seen; } set { seen = value; } }
		internal bool wasVisible;
		Material[] shared = new Material[0];
		bool ownCopies;

		public Material[] sharedMaterials { get { return shared; } set { shared = value; ownCopies = false; } }

		/// <summary>Gives this renderer its own copies of its materials, which sharedMaterials then returns too.</summary>
		public Material[] materials
		{
			get
			{
				if (!ownCopies)
				{
					shared = shared.Select(m => { var c = (Material)Instantiate(m); c.name = m.name + " (Instance)"; return c; }).ToArray();
					ownCopies = true;
				}
				return shared;
			}
		}

		internal override Component Clone()
		{
			var copy = (Renderer)base.Clone();
			copy.sharedMaterials = (Material[])shared.Clone();
			copy.wasVisible = false;
			return copy;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public WrapMode wrapMode = WrapMode.Once;
		public float speed = 1;
		public float time;
		public float length;
		internal bool playing;
	}

	/// <summary>Clips are added by the host with AddClip; the first one added is clip and plays when
	/// its object starts unless playAutomatically is false. A Once clip stops at its length; a Loop
	/// clip's time keeps growing.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;

		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }

		public void AddClip(string name, float length)
		{
			states[name] = new AnimationState { name = name, length = length };
			if (clip == null)
				clip = new AnimationClip { name = name, length = length };
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = this[name];
			return s == null ? null : new AnimationClip { name = s.name, length = s.length };
		}

		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null)
				return false;
			if (!s.playing)
				s.time = 0;
			s.playing = true;
			return true;
		}

		public void CrossFade(string name) { Play(name); }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }

		public void Stop()
		{
			foreach (AnimationState s in states.Values)
			{
				s.playing = false;
				s.time = 0;
			}
		}

		internal void Advance(float seconds)
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing))
			{
				s.time += seconds * s.speed;
				if (s.wrapMode != WrapMode.Loop && s.time >= s.length)
					s.playing = false;
			}
		}

		internal override Component Clone()
		{
			var copy = (Animation)base.Clone();
			copy.states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Value.name, layer = p.Value.layer,
				wrapMode = p.Value.wrapMode, speed = p.Value.speed, length = p.Value.length });
			return copy;
		}
	}

	/// <summary>No sound device: each clip played is written to the log as "play name", each stop as "stop name".</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;

		public void Play() { Debug.Log("play " + (clip == null ? "" : clip.name)); }
		public void Stop() { Debug.Log("stop " + (clip == null ? "" : clip.name)); }
		public void PlayOneShot(AudioClip sound) { Debug.Log("play " + (sound == null ? "" : sound.name)); }
	}

	/// <summary>Holds a velocity; it is not moved by the stand-in.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>VelocityChange adds the force as it is; Force adds one 0.02 s physics step of it at mass 1.</summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity = velocity + (mode == ForceMode.VelocityChange ? force : force * 0.02f);
		}
	}

	public class SpringJoint : Component { }

	/// <summary>A box of size centred on the object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Half { get { return size / 2; } }
		internal Vector3 Min { get { return Center - Half; } }
		internal Vector3 Max { get { return Center + Half; } }

		/// <summary>Whether the boxes overlap on every axis that along does not go along.</summary>
		internal static bool Overlap(Collider a, Collider b, Vector3 along = default)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return (along.x != 0 || amin.x < bmax.x && bmin.x < amax.x) && (along.y != 0 || amin.y < bmax.y && bmin.y < amax.y)
				&& (along.z != 0 || amin.z < bmax.z && bmin.z < amax.z);
		}
	}

	/// <summary>A box from height, radius and center. Move goes sideways, then up or down, each as far as
	/// the first face of another non-trigger box in the way. Moving down stands it on the highest top
	/// it meets, or on a top that has come up into its lower half, also when already resting there.</summary>
	public class CharacterController : Collider
	{
		public float height = 2;
		public float radius = 0.5f;
		public Vector3 center;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		internal override Vector3 Center { get { return transform.position + center; } }
		internal override Vector3 Half { get { return new Vector3(radius, height / 2, radius); } }

		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled)
				return CollisionFlags.None;
			Vector3 start = transform.position;
			List<Collider> hits = new List<Collider>();
			CollisionFlags flags = CollisionFlags.None;
			// A box whose top is in the lower half is no wall: moving down stands on it.
			Func<Collider, bool> wall = c => c.Max.y > Center.y;
			if (Along(v => v.x, new Vector3(motion.x, 0, 0), hits, wall) | Along(v => v.z, new Vector3(0, 0, motion.z), hits, wall))
				flags |= CollisionFlags.CollidedSides;
			if (motion.y > 0 && Along(v => v.y, new Vector3(0, motion.y, 0), hits, c => true))
				flags |= CollisionFlags.CollidedAbove;
			Collider ground = null;
			if (motion.y < 0)
			{
				float bottom = Min.y;
				foreach (Collider c in Solids())
				{
					float top = c.Max.y;
					if (top <= Center.y && top >= bottom + motion.y && Overlap(this, c, Vector3.up) && (ground == null || top > ground.Max.y))
						ground = c;
				}
				transform.position = transform.position + new Vector3(0, ground == null ? motion.y : ground.Max.y - bottom, 0);
			}
			velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
			isGrounded = ground != null;
			if (isGrounded)
			{
				hits.Add(ground);
				flags |= CollisionFlags.CollidedBelow;
			}
			foreach (Collider c in hits)
				Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c, moveDirection = motion.normalized });
			return flags;
		}

		IEnumerable<Collider> Solids()
		{
			return Engine.Live<Collider>().Where(c => c.enabled && !c.isTrigger && !Engine.Within(c.transform, transform));
		}

		/// <summary>Moves by step, which lies along the axis that p reads, up to the nearest face that
		/// a box in the way (and counted) turns toward it; true, with the box in hits, if one stops it.</summary>
		bool Along(Func<Vector3, float> p, Vector3 step, List<Collider> hits, Func<Collider, bool> counts)
		{
			float d = p(step), reach = d;
			if (d == 0)
				return false;
			Collider stop = null;
			foreach (Collider c in Solids())
			{
				float face = d > 0 ? p(c.Min) - p(Max) : p(c.Max) - p(Min);
				if (Math.Sign(d) * face >= -1e-4f && Math.Abs(face) < Math.Abs(reach) && Overlap(this, c, step) && counts(c))
				{
					reach = face;
					stop = c;
				}
			}
			transform.position = transform.position + step * (reach / d);
			if (stop != null)
				hits.Add(stop);
			return stop != null;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 moveDirection;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collision { }

	/// <summary>Orthographic: the camera's position is the screen centre, Screen.height /
	/// (2 × orthographicSize) pixels a unit, looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3(d.x * PixelsPerUnit + Screen.width / 2f, d.y * PixelsPerUnit + Screen.height / 2f, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return transform.position + new Vector3((s.x - Screen.width / 2f) / PixelsPerUnit, (s.y - Screen.height / 2f) / PixelsPerUnit, s.z);
		}

		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), new Vector3(0, 0, 1)); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest box that the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.Live<Collider>().Where(c => c.enabled))
			{
				float near = 0, far = float.MaxValue;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { c.Min.x, c.Min.y, c.Min.z }, hi = { c.Max.x, c.Max.y, c.Max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
							far = -1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public enum ForceMode { Force, VelocityChange }
	[Flags] public enum CollisionFlags { None = 0, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
	public enum WrapMode { Once = 1, Loop = 2 }
}
