/*
 * Something that can send a notification and give its icon.
 */
using UnityEngine;

namespace FenveRen.Core.Notifications
{
	public interface INotify
	{
		void Notify();

		Sprite GetIcon();
	}
}
