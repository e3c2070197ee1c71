using FenveRen.Core.Managers;
using FenveRen.Equipment.Items;
using FenveRen.Equipment.Managers;

namespace FenveRen.Core.Quests
{
	/// <summary>
	/// Adds itemToReward's data to the inventory, then base.Reward raises the usual reward
	/// notification.
	/// </summary>
	public class ObjectOutcome: Outcome
	{
		public Item itemToReward;

		public override void Punish()
        {
			// Do nothing atm
        }

		public override void Reward()
        {
			// setup an item to be placed in the player's inventory
			GameManager.GetInstance<InventoryManager>().Add(itemToReward.data);
			base.Reward();
        }
	}
}
