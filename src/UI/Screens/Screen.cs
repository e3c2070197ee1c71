using UnityEngine;
using UnityEngine.UI;

namespace FenveRen.Core.UI.Screens
{
	/// <summary>
	/// A screen found by its slug; opening and closing show and hide its object.
	/// </summary>
	public class Screen : MonoBehaviour
	{
		public string slug;

		public Text title;

		public void Open()
        {
			gameObject.SetActive(true);
        }

		public virtual void Close()
        {
			gameObject.SetActive(false);
        }

		/// <summary>
		/// Finds the child object with that name at any depth; null when there is none.
		/// </summary>
		/// <returns>The element.</returns>
		/// <param name="name">Name.</param>
		public GameObject FindElement(string name)
        {
			return FindElement(transform, name);
        }

		private static GameObject FindElement(Transform parent, string name)
        {
			for (int i = 0; i < parent.childCount; i++)
            {
				Transform child = parent.GetChild(i);
				if (child.gameObject.name == name)
                {
					return child.gameObject;
                }
				GameObject element = FindElement(child, name);
				if (element != null)
                {
					return element;
                }
            }
			return null;
        }
	}
}
