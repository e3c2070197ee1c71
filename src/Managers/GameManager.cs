using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using FenveRen.Core.Display;

namespace FenveRen.Core.Managers
{
	/// <summary>
	/// Singleton that instantiates module prefabs under one container. Other code finds managers
	/// through GetInstance, which searches these instances.
	/// </summary>
	public class GameManager: MonoBehaviour
    {
		/// <summary>
		/// Name of this object.
		/// </summary>
		public string containerName = "Modules";

		/// <summary>
		/// The default game modules.
		/// </summary>
		public List<GameObject> modules;

		/// <summary>
		/// Reference of the class for easier access.
		/// </summary>
		public static GameManager Instance { get; set; }

		/// <summary>
		/// The objects instantiated.
		/// </summary>
		protected List<GameObject> objects = new List<GameObject>();

		/// <summary>
		/// Is the gameObject loaded?
		/// </summary>
		protected bool loaded = false;

		/// <summary>
		/// The parent.
		/// </summary>
		protected GameObject parent;

		/// <summary>
		/// Is this gameObject paused?
		/// </summary>
		private bool paused = false;

		/// <summary>
		/// Is this gameObject loading?
		/// </summary>
		protected bool loading = false;

		/// <summary>
		/// Awake of the gameObject.
		/// </summary>
		public void Awake()
        {
			if (Instance == null)
            {
				Instance = this;
            }
            else if (Instance != this)
            {
				// The whole duplicate object is destroyed, including any other components on it.
				Destroy (gameObject);
			}
        }

		/// <summary>
		/// Start of the gameObject.
		/// </summary>
		public void Start()
        {
            // Modules are created in Start, so GetInstance calls made from other Awake methods
            // find nothing yet.
            Load();
        }

		/// <summary>
		/// Update of the gameObject.
		/// </summary>
		public void Update()
        {
			if (Input.GetKeyUp(KeyCode.Escape))
            {
				Quit();
            }
        }

		/// <summary>
		/// Sets the paused.
		/// </summary>
		/// <param name="value">If set to <c>true</c> value.</param>
		public void SetPaused(bool value)
        {
			paused = value;
        }

		/// <summary>
		/// Determines if this instance is paused.
		/// </summary>
		/// <returns><c>true</c> if this instance is paused; otherwise, <c>false</c>.</returns>
		public bool IsPaused()
        {
			return paused;
        }

		/// <summary>
		/// Load the gameObject.
		/// </summary>
		public void Load()
        {
			// Each call creates a new container and new module instances; GetInstance then returns
			// the match from the earliest list entry.
			parent = new GameObject(containerName);
			foreach (GameObject module in modules)
			{
				AddModule(module);
			}
			loaded = true;
		}

		/// <summary>
		/// Adds the module.
		/// </summary>
		/// <param name="module">Module.</param>
		public void AddModule(GameObject module)
        {
			GameObject instance = Instantiate(module);
			instance.transform.SetParent(parent.transform);
			objects.Add(instance);
		}

		/// <summary>
		/// Removes the module.
		/// </summary>
		/// <param name="module">Module.</param>
		public void RemoveModule(GameObject module)
        {
			GameObject existing = objects.Find(delegate(GameObject x) {
				return module.name + "(Clone)" == x.name;
			});
			// handle when the class isn't loaded but still required or when it doesn't exist
			if (existing != null) {
				objects.Remove(existing);
				Destroy (existing);
			}
		}

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		public static T GetInstance<T>()
        {
			T instance = default(T);
			// Only the root object of each module is searched, not its children. When several
			// modules carry the same type, module order decides which one is returned.
			foreach (GameObject gameObject in Instance.objects)
            {
				instance = gameObject.GetComponent<T>();
				if (instance != null)
				{
					return instance;
				}
			}
            // This throws instead of returning null; HasInstance is the non-throwing check.
            throw new MissingComponentException(
				"This component (" 
				+ typeof(T).ToString() + ") cannot be found"
				);
        }

		/// <summary>
		/// Gets the instances.
		/// </summary>
		/// <returns>The instances.</returns>
		public static List<T> GetInstances<T>()
		{
			List<T> instances = new List<T>();
			foreach (GameObject gameObject in Instance.objects)
			{
				T[] instance = gameObject.GetComponents<T>();
				if (instance.Length != 0)
				{
					instances.AddRange(instance);
				}
			}
			return instances;
		}

		/// <summary>
		/// Handles whether a class object exists that is registered in the GameManager.
		/// </summary>
		/// <returns><c>true</c>, if instance was hased, <c>false</c> otherwise.</returns>
		public static bool HasInstance<T>()
        {
			// Returns false exactly when GetInstance throws MissingComponentException.
			try {
				GetInstance<T> ();
			}
			catch(MissingComponentException) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Determines if this game is loaded.
		/// </summary>
		/// <returns><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</returns>
		public bool IsLoaded()
        {
			return loaded;
        }

		/// <summary>
		/// Determines if this game is loading.
		/// </summary>
		/// <returns><c>true</c> if this instance is loading; otherwise, <c>false</c>.</returns>
		public bool IsLoading()
        {
			return loading;
        }

		/// <summary>
		/// Sets the loading.
		/// </summary>
		/// <param name="loading">If set to <c>true</c> loading.</param>
		public void SetLoading(bool loading)
        {
			this.loading = loading;
        }

		/// <summary>
		/// Gets the event system object registered in the GameManager.
		/// </summary>
		/// <returns>The event system.</returns>
		public EventSystem GetEventSystem()
		{
			EventSystem system = GameManager.GetInstance<EventSystem>();
			if (system == null)
			{
				throw new MissingComponentException("Event System prefab not found");
			}
			return system;
		}

		/// <summary>
		/// Quite the gameObject.
		/// </summary>
		public void Quit()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // On Android the task is moved to the back instead of ending, so the app stays in
                // memory. Application.Quit does nothing in the Editor.
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call<bool>("moveTaskToBack", true);
            }
            else
            {
                Application.Quit();
            }
        }
	}
}
