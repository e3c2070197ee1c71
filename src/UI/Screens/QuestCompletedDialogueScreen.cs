/*
 * A dialogue screen that also carries a reference to a quest.
 */
namespace FenveRen.Core.UI.Screens
{
	public class QuestCompletedDialogueScreen : DialogueScreen
	{
		public Quests.Quest quest;
	}
}
