// Stand-in for Unity's engine: the player loop that sends the scripts their messages, input,
// and the host's hooks (not Unity's API) with which the example and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.AI;
using UnityEngine.XR;

namespace UnityEngine
{
	internal static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(ReferenceEqualityComparer.Instance), started = new HashSet<MonoBehaviour>(ReferenceEqualityComparer.Instance);
		internal static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

		internal static void Send(object target, string message, params object[] args)
		{
			Type[] parameters = args.Select(a => a is Collider ? typeof(Collider) : a.GetType()).ToArray();
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
				if (method == null) continue;
				try { method.Invoke(target, args); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return;
			}
		}

		internal static void Awake(GameObject gameObject)
		{
			if (!gameObject.InScene || !gameObject.activeInHierarchy) return;
			foreach (Component component in gameObject.components.ToList()) Awake(component);
			foreach (Transform child in gameObject.transform.children.ToList()) Awake(child.gameObject);
		}

		internal static void Awake(Component component)
		{
			if (component is MonoBehaviour script && awoken.Add(script)) Send(script, "Awake");
		}

		static bool Alive(Behaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.InScene && behaviour.gameObject.activeInHierarchy;
		}

		static List<T> Live<T>() where T : Behaviour
		{
			return objects.ToList().SelectMany(o => o.components).OfType<T>().Where(Alive).ToList();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour script in Live<MonoBehaviour>()) if (Alive(script)) Send(script, message);
		}

		static void SendAll(GameObject gameObject, string message, Collider other)
		{
			foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>()) if (Alive(script)) Send(script, message, other);
		}

		static void Triggers()
		{
			List<Collider> colliders = Live<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Overlap is tested as spheres of each collider's Radius around the transform
					// positions, with no Rigidbody needed, whereas Unity tests the real collider
					// shapes and sends trigger messages only when one of the pair has a Rigidbody.
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
						&& Vector3.Distance(a.transform.position, b.transform.position) <= a.Radius + b.Radius)
					{
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now.Except(overlaps).ToList())
			{
				SendAll(a.gameObject, "OnTriggerEnter", b);
				SendAll(b.gameObject, "OnTriggerEnter", a);
			}
			foreach ((Collider a, Collider b) in overlaps.Except(now).Where(p => Alive(p.Item1) && Alive(p.Item2)).ToList())
			{
				SendAll(a.gameObject, "OnTriggerExit", b);
				SendAll(b.gameObject, "OnTriggerExit", a);
			}
			overlaps = now;
		}

		internal static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> pending;
			while ((pending = Live<MonoBehaviour>().Where(s => !started.Contains(s)).ToList()).Count > 0)
			{
				foreach (MonoBehaviour script in pending) if (Alive(script) && started.Add(script)) Send(script, "Start");
			}
			// FixedUpdate runs exactly once per Frame with the frame's deltaTime, whereas Unity
			// runs it zero or more times per frame on a fixed timestep.
			Each("FixedUpdate");
			foreach (NavMeshAgent agent in Live<NavMeshAgent>()) agent.Step(deltaTime);
			Triggers();
			Each("Update");
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				// A coroutine moves one step per frame whatever it yields, whereas Unity waits on
				// yielded instructions such as WaitForSeconds.
				if (coroutine.owner.destroyed || Alive(coroutine.owner) && !coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
			}
			Each("LateUpdate");
			// These messages come after LateUpdate, and OnAnimatorIK always gets layer 0, whereas
			// Unity sends them in its animation update before LateUpdate and calls OnAnimatorIK
			// only for layers with an IK pass.
			foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => s.GetComponent<Animator>() != null))
			{
				Send(script, "OnAnimatorMove");
				Send(script, "OnAnimatorIK", 0);
			}
			foreach ((Object target, float time) in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove((target, time));
				if (target is Component component) component.gameObject.components.Remove(component);
				if (!target.destroyed) target.MarkDestroyed();
			}
			objects.RemoveAll(o => o.destroyed);
			Input.Clear();
		}
	}

	public static class Host
	{
		internal static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();

		public static bool QuitCalled { get; internal set; }

		// Mark an object as a prefab before adding its components: it then gets no messages.
		public static GameObject MarkPrefab(GameObject gameObject)
		{
			gameObject.prefab = true;
			return gameObject;
		}

		public static void RunFrame(float deltaTime = 0.02f) { PlayerLoop.Frame(deltaTime); }

		public static void PressKey(KeyCode key) { Input.keysUp.Add(key); }

		public static void PressButton(string button) { Input.buttons.Add(button); }

		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

		public static void RegisterScene(string name, System.Action load) { scenes[name] = load; }

		public static void GiveState(Animator animator, int hash) { animator.states.Add(hash); }

		public static (Vector3 position, float weight) LookAt(Animator animator) { return (animator.lookAtPosition, animator.lookAtWeight); }

		public static void Clear()
		{
			foreach (Object obj in Object.live.Values.ToList()) if (!obj.destroyed) obj.MarkDestroyed();
			PlayerLoop.objects.Clear();
			PlayerLoop.destroys.Clear();
			PlayerLoop.coroutines.Clear();
			PlayerLoop.awoken.Clear();
			PlayerLoop.started.Clear();
			PlayerLoop.overlaps.Clear();
			PlayerPrefs.values.Clear();
			Input.Clear();
			scenes.Clear();
			XRSettings.enabled = false;
			Time.time = 0f;
			QuitCalled = false;
		}
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static Touch[] touches = new Touch[0];

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void Clear()
		{
			keysUp.Clear();
			buttons.Clear();
			touches = new Touch[0];
		}
	}
}
