using System;
using System.Collections.Generic;
using UnityEngine;
using FenveRen.DataManagement.Data;

namespace FenveRen.Core.DataManagement
{
	/// <summary>
	/// A list of models stored together, each with its type, under one storage key.
	/// </summary>
	public class DataSource : MonoBehaviour
	{
		[Serializable]
		public class StoredItem
		{
			public string type;
			public string json;
		}

		[Serializable]
		public class StoredItems
		{
			public List<StoredItem> items = new List<StoredItem>();
		}

		public string storageKey;

		public List<Model> items = new List<Model>();

		/// <summary>
		/// Replaces the items with the stored ones, when any are stored.
		/// </summary>
		public virtual void Start()
        {
			if (PlayerPrefs.HasKey(storageKey))
            {
				items = new List<Model>();
				foreach (StoredItem stored in JsonUtility.FromJson<StoredItems>(PlayerPrefs.GetString(storageKey)).items)
                {
					Model item = (Model)ScriptableObject.CreateInstance(Type.GetType(stored.type));
					JsonUtility.FromJsonOverwrite(stored.json, item);
					items.Add(item);
                }
            }
        }

		public virtual void Add(Model item)
        {
			items.Add(item);
			Save();
        }

		public bool Exists(int id)
        {
			return items.Exists(x => x.id == id);
        }

		/// <summary>
		/// The item with this id takes the given one's place; with none, the given one is added.
		/// </summary>
		public void Edit(int id, Model item)
        {
			int index = items.FindIndex(x => x.id == id);
			if (index < 0) items.Add(item); else items[index] = item;
			Save();
        }

		public void Save()
        {
			StoredItems stored = new StoredItems();
			foreach (Model item in items)
            {
				stored.items.Add(new StoredItem { type = item.GetType().AssemblyQualifiedName, json = JsonUtility.ToJson(item) });
            }
			PlayerPrefs.SetString(storageKey, JsonUtility.ToJson(stored));
        }
	}
}
