using FenveRen.Core.Interaction;

namespace FenveRen.Core.Quests
{
	public class QuestRunOnStart : ConditionalRunOnStart
    {
		/// <summary>
		/// Checks for condition.
		/// </summary>
		/// <returns><c>true</c> condition is met, <c>false</c> otherwise.</returns>
		public override bool CheckForCondition()
		{
            // This is an exact type check, so subclasses of Quest never block; only a pending
            // plain Quest returns false.
            if (interactable.GetType() == typeof(Quest) && (interactable as Quest).Pending)
            {
				return false;
            }
			return true;
		}
	}
}
