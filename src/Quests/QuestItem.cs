using UnityEngine;
using Timer = FenveRen.Core.Utility.Timer;
using FenveRen.Core.Managers;
using FenveRen.Core.Notifications;

namespace FenveRen.Core.Quests
{
	public class QuestItem : MonoBehaviour {

		/// <summary>
		/// On start of script.
		/// </summary>
		public void Start ()
		{
		}
	}
}
