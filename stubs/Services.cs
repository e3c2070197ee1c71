// Stand-in for Unity's engine: events, UI, XR, scenes, storage, attributes and exceptions.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase
	{
		protected List<Delegate> listeners = new List<Delegate>();

		// Listeners added at run time are not serialized, so a copy starts without them.
		internal UnityEventBase Copy()
		{
			var copy = (UnityEventBase)MemberwiseClone();
			copy.listeners = new List<Delegate>();
			return copy;
		}

		protected void Call(params object[] args)
		{
			foreach (Delegate listener in listeners.ToArray()) listener.DynamicInvoke(args);
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { Call(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { Call(arg0); }
	}

	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { listeners.Add(call); }
		public void Invoke(T0 arg0, T1 arg1) { Call(arg0, arg1); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.XR
{
	// No device is ever present: loading one by name leaves none loaded.
	public static class XRSettings
	{
		public static string loadedDeviceName { get { return ""; } }
		public static bool enabled { get; set; }

		public static void LoadDeviceByName(string deviceName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			// The registered action runs at once, nothing of the current scene is unloaded and an
			// unregistered name is ignored, whereas Unity loads the scene in the next frame,
			// destroys the old scene's objects and logs an error for an unknown name.
			if (Host.scenes.TryGetValue(sceneName, out System.Action load)) load();
		}
	}
}

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only, whereas Unity's PlayerPrefs persist between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Resources
	{
		// A sprite when Resources/<path>.png ships beside the program.
		public static T Load<T>(string path) where T : Object
		{
			// Only a Sprite can be found, by the file's presence alone, and any other T gives
			// null, whereas Unity's Resources.Load loads assets of any type.
			bool found = typeof(T) == typeof(Sprite) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
			return found ? (T)(Object)new Sprite { name = Path.GetFileName(path) } : null;
		}
	}

	public class MissingComponentException : Exception
	{
		public MissingComponentException(string message) : base(message) { }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	// The device bridge; never reached off Android.
	public class AndroidJavaObject
	{
		public T Call<T>(string methodName, params object[] args) { throw new PlatformNotSupportedException(); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { throw new PlatformNotSupportedException(); }

		public T GetStatic<T>(string fieldName) { throw new PlatformNotSupportedException(); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class CreateAssetMenuAttribute : Attribute
	{
		public string fileName { get; set; }
		public string menuName { get; set; }
		public int order { get; set; }
	}
}
