using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.Managers;
using FenveRen.Core.UI.Managers;
using FenveRen.Core.UI.Screens;
using Screen = FenveRen.Core.UI.Screens.Screen;

namespace FenveRen.Core.Notifications
{
	/// <summary>
	/// Shows notifications inside one container element of a screen. There is at most one tracked
	/// entry per type, and repeats raise its count.
	/// </summary>
	public class NotificationManager: MonoBehaviour
	{
		public GameObject notificationPrefab;

		/// <summary>
		/// Name of the screen to use.
		/// </summary>
		public string slugOfScreenToUse;

		/// <summary>
		/// Name of the container element.
		/// </summary>
		public string containerElementName;

		/// <summary>
		/// List of notifications.
		/// </summary>
		private List<UINotification> notifications = new List<UINotification>();

		/// <summary>
		/// A reference to the screen being used.
		/// </summary>
		private Screen screen;

		/// <summary>
		/// The container holding the notifications.
		/// </summary>
		private Transform container;

		/// <summary>
		/// When loaded.
		/// </summary>
		public void Start ()
		{
			screen = GameManager.GetInstance<ScreenManager>().FindScreen(slugOfScreenToUse);
			// container stays null until Start; an Add before then leaves the notification at the
			// scene root.
			container = screen.FindElement(containerElementName).transform;
		}

		/// <summary>
		/// Receive state updates here.
		/// </summary>
		public void Update()
		{
			notifications.RemoveAll(delegate(UINotification notification)
			{
				if (notification.Expired()) {
					// The expired entry is destroyed and dropped from the list in the same pass.
					GameObject.Destroy (notification.gameObject);
				}
				return notification.Expired();
			});
		}

		/// <summary>
		/// Add the specified notification.
		/// </summary>
		/// <param name="sprite">Sprite.</param>
		/// <param name="text">Text.</param>
		/// <param name="type">Type.</param>
		public void Add(Sprite sprite, string text, string type)
        {
			// handle if it already exists.
			if (Exists(type))
            {
				UINotification notification = Get(type);
				// A first Add leaves Count at 0 with no suffix. The second makes it 1, so the text
				// ends "+1"; the third shows "+2". The number counts repeats, not the total.
				notification.Count++;
				// Initialise leaves the timer alone, so the entry still expires counted from when
				// it was first created.
				notification.Initialise();
				return;
            }

			GameObject go = Instantiate(notificationPrefab);
			go.transform.SetParent(container);
			// SetParent keeps world scale, so the local scale is reset to undo the container's
			// scaling.
			go.transform.localScale = Vector3.one;

			UINotification component = go.GetComponent<UINotification>();

			if (component != null)
            {
				component.Icon = sprite;
				component.Text = text;
				component.Type = type;
				component.Initialise();
				notifications.Add(component);
            }
        }

		/// <summary>
		/// Removes the specified notification.
		/// </summary>
		/// <param name="notification">Notification.</param>
		public void Remove(UINotification notification)
        {
			// This only stops tracking the entry; its object is not destroyed.
			notifications.Remove(notification);
        }

		/// <summary>
		/// Removes a notification when given an index.
		/// </summary>
		/// <param name="index">Index.</param>
		public void Remove(int index)
        {
			notifications.RemoveAt(index);
        }

		/// <summary>
		/// Exists with the specified type.
		/// </summary>
		/// <param name="type">Type.</param>
		public bool Exists(string type)
        {
			return notifications.Exists(delegate(UINotification notification)
			{
				return notification.Type == type;
			});
		}

		/// <summary>
		/// Get the notification matching the specified type.
		/// </summary>
		/// <param name="type">Type.</param>
		public UINotification Get(string type)
        {
			return notifications.Find(delegate(UINotification notification)
			{
				return notification.Type == type;
			});
		}
	}

}
