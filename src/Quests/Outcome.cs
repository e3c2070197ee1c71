using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.Data;
using FenveRen.Core.Managers;
using FenveRen.Core.Notifications;
using FenveRen.Equipment.Managers;

namespace FenveRen.Core.Quests
{
	/// <summary>
	/// Base quest outcome. Reward here only notifies; subclasses add the payout and call base to
	/// keep the notification.
	/// </summary>
	public class Outcome : MonoBehaviour, IOutcome, INotify
    {
		/// <summary>
		/// The rewards for completion.
		/// </summary>
		public List<Reward> rewards;

		/// <summary>
		/// On start of script.
		/// </summary>
		public virtual void Start ()
		{

		}
		
		/// <summary>
		/// On frame update of script.
		/// </summary>
		public virtual void Update () 
		{

        }

		/// <summary>
		/// Punish the player.
		/// </summary>
		public virtual void Punish()
        {
			// do nothing for now.
        }

		/// <summary>
		/// Reward the player. Overriding code can punish the user.
		/// </summary>
		public virtual void Reward()
		{
			Notify();
		}

		/// <summary>
		/// Trigger a notification for the reward
		/// </summary>
		public virtual void Notify()
        {
			// The "money" type groups notifications, so repeated rewards raise one entry's count
			// instead of adding new entries.
			GameManager.GetInstance<NotificationManager>().Add(GetIcon(), "You just got a reward from a quest!", "money");
		}

		/// <summary>
		/// Gets the icon for the notification.
		/// </summary>
		/// <returns>The icon.</returns>
		public virtual Sprite GetIcon()
        {
			// Resources.Load returns null when no sprite exists at this path, leaving the icon
			// empty.
			return Resources.Load<Sprite>("Icons/Stats/Money");
        }
	}
}
