/*
 * A result that can either reward or punish the player.
 */
namespace FenveRen.Core.Quests
{
	public interface IOutcome
	{
		void Reward();

		void Punish();
	}
}
