using System.Collections.Generic;
using UnityEngine;
using FenveRen.Core.Interaction;
using FenveRen.Core.Managers;
using FenveRen.Core.UI.Screens;
using FenveRen.Core.UI.Managers;
using UnityEngine.Events;

namespace FenveRen.Core.Quests
{
	/// <summary>
	/// A quest you interact with. It counts as complete only when its data flag and every sub quest
	/// are complete. Complete runs at most once per instance through onComplete.
	/// </summary>
	public class Quest : Interactable
    {
		/// <summary>
		/// The sub quests required to complete this one.
		/// </summary>
		public List<Quest> subQuests;

		/// <summary>
		/// The outcome for successfully completing the quest.
		/// </summary>
		public GameObject outcomeObject;

		/// <summary>
		/// The player.
		/// </summary>
		protected GameObject player;

		/// <summary>
		/// The quest data.
		/// </summary>
		public Data.Quest data;

		/// <summary>
		/// Completion event listener.
		/// </summary>
		public UnityEvent onComplete;

		/// <summary>
		/// The dialogue screen to show.
		/// </summary>
		protected QuestDialogueScreen dialogue;

		/// <summary>
		/// Does the script stop running because the complete function is being run?
		/// </summary>
		private bool runComplete = false;

		/// <summary>
		/// The completion routine reference.
		/// </summary>
		protected Outcome outcome;

		/// <summary>
		/// Is the quest complete?
		/// </summary>
		public bool Completed { 
			get {
				bool subQuestsCompleted = true;
				
				// check all subquests
				foreach (Quest quest in subQuests)
                {
					// This recurses into sub quests, so the sub quest graph must not contain
					// cycles, including a quest listing itself.
					subQuestsCompleted = subQuestsCompleted && quest.Completed;
                }
				// apply completed state
				return data != null && data.completed && subQuestsCompleted;
            }

			set {
				if (data != null) {
					data.completed = value;
				}
			}
		}

		/// <summary>
		/// Is the quest pending to be completed. (Don't have a pending state)
		/// </summary>
		public bool Pending {
			get {
				// data must be set and a QuestManager registered; otherwise this throws.
				return GameManager.GetInstance<QuestManager>().Exists(data.id) && !Completed;
			}
		}

		/// <summary>
		/// Show dialogue when interaction is made?
		/// </summary>
		public bool showDialogue = true;

		/// <summary>
		/// On start of script.
		/// </summary>
		public override void Start ()
		{
			// start base
			base.Start();

			// grab outcome component
			outcome = outcomeObject.GetComponent<Outcome>();

			// add event listener to handle lack or run of complete function (Apparently the fuction was being called TWICE!)
			onComplete.AddListener(() => {
				// only run complete if it hasn't been run twice
				if (!runComplete)
                {
					// The listener can be reached from Start and from the completed screen
					// closing. Complete sets runComplete, so later invocations skip it.
					Complete ();
				}
			});

			// if the quest is already complete, trigger completion event.
			if (Completed) {
				// It was completed and rewarded before, so Complete is not run again.
				runComplete = true;
				onComplete.Invoke ();
			}
		}
		
		/// <summary>
		/// On frame update of script.
		/// </summary>
		public override void Update () 
		{
			// call base
			base.Update();
        }

		/// <summary>
		/// On interaction.
		/// </summary>
		public override void Interact()
        {
			base.Interact();
			if (showDialogue)
			{
				// Pending needs the quest registered and not complete. A registered quest that is
				// complete falls through to the last branch.
				if (Pending)
                {
					// quest is pending, show quest dialogue.
					OpenQuestInfoScreen();
				} else if (!Pending && !Completed)
                {
					// quest is new, not pending and isn't completed.
					OpenQuestAcceptScreen();
				} else if (Completed)
                {
					// quest is completed
					OpenQuestCompletedScreen();
                }
			}
		}

		/// <summary>
		/// Opens the quest accept screen.
		/// </summary>
		public void OpenQuestAcceptScreen()
		{
			// run event code
			GameManager.GetInstance<DialogueManager>().OpenScreen("quest-dialogue", data.name);
			// The result is null if the current screen is not a QuestDialogueScreen, and the next
			// line then throws.
			dialogue = GameManager.GetInstance<DialogueManager>().GetCurrentScreen() as QuestDialogueScreen;
			// fill text and action elements
			dialogue.quest = data;

			// The lines are copied so that appending the description leaves data.dialogueLines
			// unchanged. The description is always shown last.
			List<string> lines = new List<string>(data.dialogueLines);
			
			lines.Add (data.description);

			dialogue.Set(lines.ToArray());
			dialogue.SetOnCloseEvent(onExecutionComplete);
		}

		/// <summary>
		/// Opens the quest info screen.
		/// </summary>
		public void OpenQuestInfoScreen()
		{
			// run event code
			GameManager.GetInstance<DialogueManager>().OpenScreen("dialogue", data.name);
			// This local hides the dialogue field, which keeps its previous value.
			DialogueScreen dialogue = GameManager.GetInstance<DialogueManager>().GetCurrentScreen() as DialogueScreen;
		
			// setup dialogue lines
			List<string> lines = new List<string>(data.dialogueLines);
			lines.Add (data.description);

			dialogue.Set(lines.ToArray());
			dialogue.SetOnCloseEvent(onExecutionComplete);
		}

		public void OpenQuestCompletedScreen()
		{
			// open dialogue to say it has been completed with play's information.
			GameManager.GetInstance<DialogueManager>().OpenScreen("quest-completed-dialogue", data.name);
			QuestCompletedDialogueScreen dialogue = GameManager.GetInstance<DialogueManager>().GetCurrentScreen() as QuestCompletedDialogueScreen;

			dialogue.quest = this;

			dialogue.Set(data.successLines.ToArray());
			// Closing this screen fires onComplete, and the runComplete guard lets Complete run
			// only once.
			dialogue.SetOnCloseEvent(onComplete);
		}

		/// <summary>
		/// Complete this instance.
		/// </summary>
		public virtual void Complete()
        {
			// runComplete is set last, so if Edit or Reward throws, the flag stays unset and a
			// later invocation tries again.
			GameManager.GetInstance<QuestManager>().Edit(data.id, data);
			Reward ();
			runComplete = true;
		}

		/// <summary>
		/// Reward the player.
		/// </summary>
		public void Reward()
        {
			if (outcome != null)
            {
				outcome.Reward();
            }
        }

		/// <summary>
		/// Punish the player.
		/// </summary>
		public void Punish()
		{
			if (outcome != null)
			{
				outcome.Punish();
			}
		}
	}
}
