using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace FenveRen.Core.Schemes
{
	/// <summary>
	/// Selects a scheme from the list by index or by name, the same way PlayTypeManager selects
	/// play types.
	/// </summary>
	public class SchemeManager: MonoBehaviour {

		/// <summary>
		/// List of schemes available.
		/// </summary>
		public List<GameObject> schemes;

		/// <summary>
		/// The default scheme index.
		/// </summary>
		public int defaultIndex = 0;

		/// <summary>
		/// The current scheme object.
		/// </summary>
		protected GameObject schemeObject;

		/// <summary>
		/// The current scheme.
		/// </summary>
		protected Scheme scheme;

		/// <summary>
		/// The index of the scheme.
		/// </summary>
		protected int currentIndex;

		/// <summary>
		/// On start of script.
		/// </summary>
		public void Start()
        {
			// Only the inspector value is used here; unlike PlayTypeManager, no config entry is
			// read.
			SetType(defaultIndex);
        }

		/// <summary>
		/// Sets the scheme.
		/// </summary>
		/// <param name="name">Name.</param>
		public void SetType(string name)
        {
			// GetSchemeIndex returns -1 and GetScheme returns null when no scheme name contains
			// the text.
			currentIndex = GetSchemeIndex(name);
			InitScheme(GetScheme(name));
		}

		/// <summary>
		/// Sets the scheme.
		/// </summary>
		/// <param name="index">Index.</param>
		public void SetType(int index)
		{
			currentIndex = index;
			InitScheme(GetScheme(index));
		}

		/// <summary>
		/// Initialises the scheme prefab.
		/// </summary>
		/// <param name="schemePrefab">Scheme prefab.</param>
		public void InitScheme(GameObject schemePrefab)
        {
			Reset();
			if (schemePrefab != null)
            {
				schemeObject = Instantiate(schemePrefab);
				scheme = schemeObject.GetComponent<Scheme>();
            }
		}

		/// <summary>
		/// Reset the scheme.
		/// </summary>
		public void Reset()
        {
            if (schemeObject != null)
            {
				Destroy(schemeObject);
				if (scheme != null)
				{
					scheme.Unload();
				}
				scheme = null;
				schemeObject = null;
			}
		}

		/// <summary>
		/// Gets the scheme object.
		/// </summary>
		/// <returns>The scheme.</returns>
		/// <param name="name">Name.</param>
		public GameObject GetScheme(string name)
        {
			return schemes.Find(delegate (GameObject scheme)
			{
				// This is a substring match and the first matching entry wins, so list order
				// decides between similar names.
				return scheme.name.Contains(name);
			});
		}

		/// <summary>
		/// Gets the scheme object.
		/// </summary>
		/// <returns>The scheme.</returns>
		/// <param name="index">Index.</param>
		public GameObject GetScheme(int index)
		{
			// Negative or too-large indexes give null instead of throwing.
			if (index >= 0 && index < schemes.Count)
            {
				return schemes [index];
            }
			return null;
		}

		/// <summary>
		/// Gets the index of the scheme.
		/// </summary>
		/// <returns>The scheme index.</returns>
		/// <param name="name">Name.</param>
		public int GetSchemeIndex(string name)
		{
			return schemes.FindIndex(delegate (GameObject scheme)
			{
				return scheme.name.Contains(name);
			});
		}

		/// <summary>
		/// Gets the current scheme.
		/// </summary>
		/// <returns>The current scheme.</returns>
		public Scheme GetCurrentScheme() {
			return scheme;
		}
	}
}
