using UnityEngine;

namespace FenveRen.DataManagement.Data {
	/// <summary>
	/// Scriptable data saved as JSON in PlayerPrefs under its key.
	/// </summary>
	public class Model : ScriptableObject {
		public int id;
		public string key;

		public virtual void Awake()
		{
		}

		public virtual void SetAttributes(Model model)
		{
		}

		public virtual void BeforeSave()
		{
		}

		public void Save()
		{
			this.BeforeSave();
			PlayerPrefs.SetString(this.key, JsonUtility.ToJson(this));
		}

		/// <summary>
		/// The stored copy is read into a new instance, so only its id and what SetAttributes takes
		/// reach this one.
		/// </summary>
		public void Load()
		{
			if (PlayerPrefs.HasKey(this.key))
			{
				Model loaded = (Model)ScriptableObject.CreateInstance(this.GetType());
				JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString(this.key), loaded);
				this.id = loaded.id;
				this.SetAttributes(loaded);
			}
		}
	}
}
