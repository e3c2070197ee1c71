using UnityEngine;
using UnityEngine.UI;
using FenveRen.Core.Utility;
using FenveRen.Core.UI.Screens;

namespace FenveRen.Core.Notifications
{
	/// <summary>
	/// A single on-screen notification. visibleForTime is read once in Awake, so changing it
	/// afterwards does not affect this instance.
	/// </summary>
	public class UINotification: MonoBehaviour
    {
		[SerializeField]
		public Text messageText;

		[SerializeField]
		public Image image;

		public Sprite Icon { get; set; }

		public string Text { get; set; }

		public string Type { get; set; }

		public int Count { get; set; }

		/// <summary>
		/// The timer.
		/// </summary>
		private Timer timer;

		/// <summary>
		/// How long it is visible for?
		/// </summary>
		public float visibleForTime = 30f;

		/// <summary>
		/// Awake of this instance.
		/// </summary>
		public void Awake()
        {
			// start timer
			timer = new Timer(visibleForTime, false);
		}

		/// <summary>
		/// Start this instance.
		/// </summary>
		public void Start()
        {
        }

		/// <summary>
		/// Receive state updates here.
		/// </summary>
		public void Update()
		{
			timer.Update();
		}

		/// <summary>
		/// Initialise this instance with the current values.
		/// </summary>
		public void Initialise()
		{
			image.sprite = Icon;
			messageText.text = Text;
			// check if this notification has a count.
			if (Count > 0)
            {
				// Example: Text "Reward" with Count 2 shows "Reward +2".
				messageText.text += " +" + Count;
            }
		}

		/// <summary>
		/// Determines if this instance has expired.
		/// </summary>
		/// <returns><c>true</c> if this instance has expired; otherwise, <c>false</c>.</returns>
		public bool Expired()
        {
			return timer.Completed();
        }
	}
}
