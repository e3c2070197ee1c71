// Stand-in for Unity's engine: physics, navigation, animation, audio and rendering components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;

		/// <summary>
		/// Every collider gets this fixed radius of 0.5 whatever its shape, size or scale, unlike
		/// Unity, which uses the collider's real bounds.
		/// </summary>
		internal float Radius { get { return 0.5f; } }
	}

	public class SphereCollider : Collider { }

	public class MeshCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// Each collider is taken as a sphere around its object's position.
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider collider in PlayerLoop.objects.Where(o => o.InScene && o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()))
			{
				Vector3 toCentre = collider.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction.normalized);
				float gap = toCentre.sqrMagnitude - along * along, r = collider.Radius;
				float distance = along - (float)Math.Sqrt(Math.Max(0f, r * r - gap));
				if (collider.enabled && gap <= r * r && along + r >= 0f && distance <= maxDistance)
				{
					// Only collider is filled in here; Unity also gives the hit's point, normal
					// and distance.
					hits.Add(new RaycastHit { collider = collider });
				}
			}
			return hits.ToArray();
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		internal readonly HashSet<int> states = new HashSet<int>();
		internal Vector3 lookAtPosition;
		internal float lookAtWeight;

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0f; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		/// <summary>
		/// layerIndex is ignored here, while Unity checks for the state on that layer.
		/// </summary>
		public bool HasState(int layerIndex, int stateID) { return states.Contains(stateID); }
		public void SetLookAtPosition(Vector3 position) { lookAtPosition = position; }
		public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		float playingUntil = float.NegativeInfinity;

		public bool isPlaying { get { return Time.time < playingUntil; } }

		public void Play()
		{
			if (clip != null) playingUntil = loop ? float.PositiveInfinity : Time.time + clip.length;
		}

		public void PlayOneShot(AudioClip shot, float volumeScale = 1f)
		{
			if (shot != null) playingUntil = Math.Max(playingUntil, Time.time + shot.length);
		}

		public void Stop() { playingUntil = float.NegativeInfinity; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material(Material source)
		{
			if (source != null) color = source.color;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object { }

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject tagged = PlayerLoop.objects.Find(o => o.InScene && o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}

		// A plain stand-in: the screen point is taken as an offset from the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * position; }
	}
}

namespace UnityEngine.AI
{
	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public static class NavMesh
	{
		/// <summary>
		/// This always succeeds at the source position and ignores maxDistance and areaMask; Unity
		/// returns false when no navmesh lies within maxDistance.
		/// </summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float stoppingDistance;
		public float radius = 0.5f;
		public float speed = 3.5f;
		public bool isStopped;
		public bool updatePosition = true;
		public bool updateRotation = true;
		Vector3? target;
		Vector3? simulated;

		public Vector3 destination
		{
			get { return target ?? nextPosition; }
			set { target = value; }
		}

		public bool SetDestination(Vector3 value)
		{
			target = value;
			return true;
		}

		public Vector3 nextPosition
		{
			get { return simulated ?? transform.position; }
			set { simulated = value; }
		}

		public float remainingDistance { get { return Vector3.Distance(nextPosition, destination); } }
		public Vector3 steeringTarget { get { return destination; } }
		public bool isOnNavMesh { get { return enabled; } }
		/// <summary>
		/// This is always false here because no path is computed; in Unity it stays true while a
		/// path is being calculated.
		/// </summary>
		public bool pathPending { get { return false; } }

		// Moves straight toward the destination until within the stopping distance.
		internal void Step(float deltaTime)
		{
			if (updatePosition) simulated = transform.position;
			float full = remainingDistance, step = Math.Min(speed * deltaTime, full - stoppingDistance + 0.001f);
			if (!isStopped && full > stoppingDistance)
			{
				nextPosition = step >= full ? destination : nextPosition + (destination - nextPosition).normalized * step;
				if (updatePosition) transform.position = nextPosition;
			}
		}
	}
}
