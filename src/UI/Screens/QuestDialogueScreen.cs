using FenveRen.Core.Managers;
using FenveRen.Core.Quests;

namespace FenveRen.Core.UI.Screens
{
	public class QuestDialogueScreen : DialogueScreen
	{
		public Data.Quest quest;

		/// <summary>
		/// Adding the quest to the QuestManager makes it pending.
		/// </summary>
		public void Accept()
        {
			GameManager.GetInstance<QuestManager>().Add(quest);
			Close();
        }
	}
}
