/*
 * Reads a setting by key: a value saved in PlayerPrefs comes first, then the running platform's
 * variable, then the caller's default. Awake keeps the first Config as Instance and destroys the
 * objects of any later ones.
 */
using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.Data.Models;

namespace FenveRen.Core.Data {
	/// <summary>
	/// Values saved with Set win over the variables of the running platform.
	/// </summary>
	public class Config : MonoBehaviour {
		public List<PlatformConfig> platforms;

		public static Config Instance { get; set; }

		public void Awake() {
			if (Instance == null) {
				Instance = this;
			} else if (Instance != this) {
				Destroy(gameObject);
			}
		}

		public string Get(string key, string defaultValue) {
			if (PlayerPrefs.HasKey(key)) {
				return PlayerPrefs.GetString(key);
			}
			// Find returns the first match, so with duplicate platform entries or keys only the
			// first one counts.
			PlatformConfig platform = this.platforms.Find((x) => x.platform == Application.platform);
			ConfigVariable variable = platform != null ? platform.variables.Find((x) => x.key == key) : null;
			return variable != null ? variable.value : defaultValue;
		}

		public void Set(string key, string value) {
			PlayerPrefs.SetString(key, value);
		}
	}
}
