using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.UI.Screens;
using Screen = FenveRen.Core.UI.Screens.Screen;

namespace FenveRen.Core.UI.Managers
{
	/// <summary>
	/// Instantiates its screen prefabs under itself, hidden, and finds them by slug.
	/// </summary>
	public class ScreenManager : MonoBehaviour
	{
		/// <summary>
		/// The screen prefabs.
		/// </summary>
		public List<GameObject> screens;

		protected List<Screen> screenObjects = new List<Screen>();

		public void Awake()
        {
			foreach (GameObject screen in screens)
            {
				GameObject instance = Instantiate(screen);
				instance.transform.SetParent(transform);
				instance.SetActive(false);
				screenObjects.AddRange(instance.GetComponents<Screen>());
            }
        }

		/// <summary>
		/// Returns null when no screen has this slug.
		/// </summary>
		public Screen FindScreen(string slug)
        {
			return screenObjects.Find(delegate(Screen screen)
			{
				return screen.slug == slug;
			});
        }
	}
}
