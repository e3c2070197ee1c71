/*
 * Follows a Quest through its dialogue screens, acceptance, completion and reward, and checks the
 * QuestManager's stored list. Scene loads a dialogue manager holding the hud and three dialogue
 * screens, notices, and empty quest and inventory managers; Thing builds quests rewarding an item
 * with data id 7, and Shown reads back the open screen.
 */
using System.Collections.Generic;
using System.Linq;
using FenveRen.Core.Managers;
using FenveRen.Core.Quests;
using FenveRen.Core.UI.Screens;
using FenveRen.DataManagement.Data;
using FenveRen.Equipment.Items;
using FenveRen.Equipment.Managers;
using UnityEngine;
using Xunit;
using Quest = FenveRen.Core.Quests.Quest;

namespace FenveRen.Core.Tests
{
	public class QuestTests : PartsTest
	{
		// The dialogue manager also holds the hud, so notices go there.
		static void Scene()
		{
			Game(PlayerModule(), DialogueModule(Hud(), ScreenPrefab<DialogueScreen>("dialogue"), ScreenPrefab<QuestDialogueScreen>("quest-dialogue"),
				ScreenPrefab<QuestCompletedDialogueScreen>("quest-completed-dialogue")), NoticeModule(), Module<QuestManager>(), Module<InventoryManager>());
		}

		/// <summary>
		/// Fixed lines, so a screen shows "Mill id: Hello", then the description, or "Well done" on
		/// success.
		/// </summary>
		static Data.Quest Info(int id, bool completed = false)
		{
			var data = ScriptableObject.CreateInstance<Data.Quest>();
			data.id = id;
			data.name = "Mill " + id;
			data.description = "Find it";
			data.dialogueLines = new List<string> { "Hello" };
			data.successLines = new List<string> { "Well done" };
			data.completed = completed;
			return data;
		}

		// A quest whose outcome gives an item with data id 7.
		static Quest Thing(int id, params Quest[] subQuests)
		{
			var outcome = new GameObject("Outcome").AddComponent<ObjectOutcome>();
			outcome.itemToReward = new GameObject("Sword").AddComponent<Item>();
			outcome.itemToReward.data = ScriptableObject.CreateInstance<Model>();
			outcome.itemToReward.data.id = 7;
			Quest quest = new GameObject("Quest").AddComponent<Quest>();
			quest.outcomeObject = outcome.gameObject;
			quest.data = Info(id);
			quest.subQuests = subQuests.ToList();
			return quest;
		}

		static QuestManager Quests() { return GameManager.GetInstance<QuestManager>(); }

		static List<Model> Inventory() { return GameManager.GetInstance<InventoryManager>().items; }

		static string Shown()
		{
			var screen = OpenScreen() as DialogueScreen;
			// Null when no dialogue screen is open or it is inactive, otherwise slug, title and
			// text in one comparable string.
			return screen != null && screen.gameObject.activeSelf ? screen.slug + " " + screen.title.text + ": " + screen.text.text : null;
		}

		static void Next() { ((DialogueScreen)OpenScreen()).Next(); }

		[Fact]
		public void QuestIsAcceptedShownAndCompletedWithItsReward()
		{
			Scene();
			Quest quest = Thing(1);
			Run();
			// A quest not yet in the manager opens quest-dialogue; Next moves from the dialogue
			// line to the description, where Accept makes it pending.
			quest.Interact();
			Assert.Equal("quest-dialogue Mill 1: Hello", Shown());
			Next();
			Assert.Equal("quest-dialogue Mill 1: Find it", Shown());
			((QuestDialogueScreen)OpenScreen()).Accept();
			Assert.True(quest.Pending);
			// Pending but not completed shows the plain dialogue; once Completed is set the
			// completed screen shows, and the reward only arrives when Next closes it.
			quest.Interact();
			Assert.Equal("dialogue Mill 1: Hello", Shown());
			quest.Completed = true;
			quest.Interact();
			Assert.Equal("quest-completed-dialogue Mill 1: Well done", Shown());
			Assert.Empty(Inventory());
			Next();
			Assert.Null(Shown());
			Assert.True(Quests().IsCompleted());
			Assert.Equal(7, Inventory().Single().id);
			Assert.Equal(new[] { "You just got a reward from a quest!" }, Notes());
			// A second QuestManager started afterwards reads one quest, marked completed.
			var stored = new GameObject("Stored").AddComponent<QuestManager>();
			Run();
			Assert.True(((Data.Quest)stored.items.Single()).completed);
		}

		[Fact]
		public void QuestManagerKeepsTheFirstOfAnIdAndIsCompletedWhenAllAre()
		{
			Scene();
			// A manager with no quests counts as completed.
			Assert.True(Quests().IsCompleted());
			Data.Quest first = Info(1);
			Quests().Add(first);
			// A second quest with id 1 is ignored, so first keeps its place and the list holds ids
			// 1 and 2.
			Quests().Add(Info(1, true));
			Quests().Add(Info(2, true));
			Assert.Equal(new[] { first }, Quests().items.Take(1));
			Assert.Equal(2, Quests().items.Count);
			Assert.False(Quests().IsCompleted());
			first.completed = true;
			Assert.True(Quests().IsCompleted());
		}

		[Fact]
		public void QuestScreensFollowPendingCompletedAndSubQuests()
		{
			Scene();
			Quest sub = Thing(2), main = Thing(1, sub), done = Thing(3), quiet = Thing(4);
			quiet.showDialogue = false;
			Run();
			Quests().Add(main.data);
			main.Completed = true;
			// Main's sub-quest is not completed, so a completed main quest still gets the plain
			// dialogue.
			main.Interact();
			Assert.Equal("dialogue Mill 1: Hello", Shown());
			Next();
			Next();
			sub.Completed = true;
			main.Interact();
			Assert.Equal("quest-completed-dialogue Mill 1: Well done", Shown());
			done.Completed = true;
			done.Interact();
			Assert.Equal("quest-completed-dialogue Mill 3: Well done", Shown());
			// quiet has showDialogue off, so its interaction leaves quest 3's completed screen as
			// it was.
			quiet.Interact();
			Assert.Equal("quest-completed-dialogue Mill 3: Well done", Shown());
			Next();
			Assert.True(Quests().Exists(3) && Quests().IsCompleted());
			Assert.Equal(2, Inventory().Count);
		}

		[Fact]
		public void ClosingTheCompletedScreenAgainOrLoadingAgainRewardsOnce()
		{
			Scene();
			Quest quest = Thing(1);
			Run();
			Quests().Add(quest.data);
			quest.Completed = true;
			quest.Interact();
			Next();
			quest.Interact();
			Next();
			// A new quest sharing the completed data, loaded in the next frame, gives no second
			// reward.
			Thing(1).data = quest.data;
			Run();
			Assert.Single(Inventory());
			Assert.Equal(new[] { "You just got a reward from a quest!" }, Notes());
		}
	}
}
