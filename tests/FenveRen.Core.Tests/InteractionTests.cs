/*
 * Checks interactables around the player: proximity markers and the action button,
 * proximity-driven audio, walking to an interactable before using it, indicators, NPC dialogue
 * that pauses wandering, animals, enemies, sequences and quest starters. Scene places the player
 * at x = 10, away from objects at the origin, so tests move the player to the origin to enter
 * their triggers. Dialogue is read through the open screen: Shown gives the title and the current
 * line, and ReadThrough advances past both lines of an NPC's two-line dialogue.
 */
using System.Collections.Generic;
using System.Linq;
using FenveRen.Core.Behaviours;
using FenveRen.Core.Data;
using FenveRen.Core.Interaction;
using FenveRen.Core.Interaction.Interactables;
using FenveRen.Core.Managers;
using FenveRen.Core.Quests;
using FenveRen.Core.States;
using FenveRen.Core.UI.Screens;
using FenveRen.Equipment.Controllers;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using Indicator = FenveRen.Core.Interaction.Indicator;
using Quest = FenveRen.Core.Quests.Quest;

namespace FenveRen.Core.Tests
{
	public class InteractionTests : SceneTest
	{
		// Player at x = 10, audio, "dialogue" and "quest-dialogue" screens, interactables.
		static void Scene(params GameObject[] more)
		{
			Game(new[] { PlayerModule(10f), AudioModule(), DialogueModule(ScreenPrefab<DialogueScreen>("dialogue"), ScreenPrefab<QuestDialogueScreen>("quest-dialogue")),
				Module<InteractableManager>(m => m.marker = Prefab("ActionMarker")) }.Concat(more).ToArray());
		}

		/// <summary>
		/// Each interactable gets a trigger sphere at the given point.
		/// </summary>
		static T Thing<T>(string name, Vector3 at = default) where T : Interactable
		{
			var thing = new GameObject(name);
			thing.transform.position = at;
			thing.AddComponent<SphereCollider>().isTrigger = true;
			return thing.AddComponent<T>();
		}

		/// <summary>
		/// Each NPC's dialogue uses the name as its title and has two lines, "name 1" and "name 2".
		/// </summary>
		static NPC Npc(string title, Vector3 at = default)
		{
			NPC npc = Thing<NPC>(title, at);
			npc.dialogueData = ScriptableObject.CreateInstance<Dialogue>();
			npc.dialogueData.title = title;
			npc.dialogueData.lines = new List<string> { title + " 1", title + " 2" };
			return npc;
		}

		static Sequence Steps(params Interactable[] steps)
		{
			Sequence sequence = Thing<Sequence>("Sequence");
			sequence.interactables = steps.ToList();
			return sequence;
		}

		// "title: line" of the open dialogue, or null when none is open.
		static string Shown()
		{
			var screen = OpenScreen() as DialogueScreen;
			return screen != null && screen.gameObject.activeSelf ? screen.title.text + ": " + screen.text.text : null;
		}

		/// <summary>
		/// Two Next calls pass both lines, which either closes the dialogue or moves on to the next
		/// sequence step.
		/// </summary>
		static void ReadThrough()
		{
			var screen = (DialogueScreen)OpenScreen();
			screen.Next();
			screen.Next();
		}

		[Fact]
		public void PlayerNearAnNpcSeesTheMarkerAndTalksWithAction()
		{
			Scene();
			NPC npc = Npc("Miller");
			npc.gameObject.AddComponent<ProximityCheck>();
			Run();
			var manager = GameManager.GetInstance<InteractableManager>();
			GameObject player = PlayerObject();
			// The marker container is a child of the player, and the marker is its first child.
			// The marker stays hidden while no target is near.
			Transform container = player.transform.Find("Marker");
			GameObject marker = container.GetChild(0).gameObject;
			Assert.False(marker.activeSelf);
			player.transform.position = Vector3.zero;
			Run();
			Assert.True(manager.IsTarget(npc));
			Assert.True(marker.activeSelf);
			// Once the NPC is the target, the marker shows at the container's position. The Action
			// button opens the first line, and walking away clears the target and hides the
			// marker.
			Near(container.position, marker.transform.position);
			Host.PressButton("Action");
			Run();
			Assert.Equal("Miller: Miller 1", Shown());
			player.transform.position = new Vector3(10, 0, 0);
			Run();
			Assert.False(manager.HasInteractable());
			Assert.False(marker.activeSelf);
		}

		[Fact]
		public void AudioProximityIsSilentInsideAndLoudAfterLeaving()
		{
			Scene();
			var brook = new GameObject("Brook");
			brook.AddComponent<SphereCollider>().isTrigger = true;
			AudioSource source = brook.AddComponent<AudioSource>();
			brook.AddComponent<AudioProximityCheck>().maxVolume = 0.7f;
			Run();
			// The volume is 0 before the player arrives and stays silent while the player is
			// inside. It rises to maxVolume 0.7 after the player leaves and drops to 0 again when
			// the player returns.
			Assert.Equal(0f, source.volume);
			PlayerObject().transform.position = Vector3.zero;
			Run();
			PlayerObject().transform.position = new Vector3(10, 0, 0);
			Run();
			Assert.Equal(0.7f, source.volume);
			PlayerObject().transform.position = Vector3.zero;
			Run();
			Assert.Equal(0f, source.volume);
		}

		[Fact]
		public void ProximityChecksIgnoreAnythingButThePlayer()
		{
			Scene();
			Npc("Miller").gameObject.AddComponent<ProximityCheck>();
			var brook = new GameObject("Brook");
			brook.AddComponent<SphereCollider>().isTrigger = true;
			AudioSource source = brook.AddComponent<AudioSource>();
			brook.AddComponent<AudioProximityCheck>();
			GameObject stranger = new GameObject("Stranger");
			stranger.AddComponent<SphereCollider>();
			Run();
			// A collider that is not the player sets no target, and moving it away does not change
			// the brook's volume.
			Assert.False(GameManager.GetInstance<InteractableManager>().HasInteractable());
			stranger.transform.position = new Vector3(10, 0, 0);
			Run();
			Assert.Equal(0f, source.volume);
		}

		[Fact]
		public void MoveToInteractionWalksThereAndInteractsOnceFacingIt()
		{
			Scene();
			NPC npc = Npc("Miller", new Vector3(16, 0, 8));
			Run();
			var agent = PlayerObject().GetComponent<NavMeshAgent>();
			// The NPC is at (16, 0, 8), 10 units from the player at (10, 0, 0). No dialogue is
			// open after 20 runs. By 150 runs the player stands 1.9 to 2 units away, facing (0.6,
			// 0, 0.8), the unit vector of (6, 0, 8), and the dialogue has opened.
			npc.MoveToInteraction(agent);
			Run(20);
			Assert.Null(Shown());
			Run(130);
			Assert.Equal("Miller: Miller 1", Shown());
			Assert.InRange(Vector3.Distance(agent.transform.position, npc.transform.position), 1.9f, 2f);
			Near(new Vector3(0.6f, 0, 0.8f), agent.transform.forward);
			((DialogueScreen)OpenScreen()).Next();
			Run(5);
			Assert.Equal("Miller: Miller 2", Shown());
			// Asked again while the dialogue is open, it restarts at the first line.
			npc.MoveToInteraction(agent);
			Run();
			Assert.Equal("Miller: Miller 1", Shown());
			ReadThrough();
			// Sending the agent elsewhere after the request means no dialogue opens.
			npc.MoveToInteraction(agent);
			agent.destination = new Vector3(10, 0, 0);
			Run(150);
			Assert.Null(Shown());
		}

		[Fact]
		public void IndicatorsArePlacedOnTheInteractable()
		{
			Game();
			Interactable chest = Thing<Interactable>("Chest", new Vector3(5, 0, 0));
			chest.indicator = new Indicator { prefab = Prefab("Arrow"), position = new Vector3(0, 2, 0), rotation = new Vector3(0, 90, 0) };
			Interactable plain = Thing<Interactable>("Plain");
			Run();
			// After SetMapIndicator the chest has two indicator children. Each sits at the chest
			// position plus (0, 2, 0) and is turned 90 degrees to face right, while the
			// interactable without an indicator gets none.
			chest.SetMapIndicator();
			Assert.Equal(2, chest.transform.childCount);
			foreach (Transform arrow in new[] { chest.transform.GetChild(0), chest.transform.GetChild(1) })
			{
				Near(new Vector3(5, 2, 0), arrow.position);
				Near(Vector3.right, arrow.forward);
			}
			Assert.Equal(0, plain.transform.childCount);
		}

		[Fact]
		public void NpcTalksAndStopsWanderingUntilTheDialogueCloses()
		{
			Scene();
			NPC npc = Npc("Miller");
			npc.gameObject.AddComponent<NavMeshAgent>();
			WanderBehaviour wander = npc.gameObject.AddComponent<WanderBehaviour>();
			wander.wanderRadius = 5f;
			wander.wanderTimer = 0.1f;
			Run(10);
			// Interact opens the dialogue at once, without a run.
			npc.Interact();
			Assert.Equal("Miller: Miller 1", Shown());
			Vector3 at = npc.transform.position;
			Run(20);
			// While the dialogue is open the NPC stays put, even with a wander timer of 0.1. Once
			// both lines are closed, it moves again.
			Assert.Equal(at, npc.transform.position);
			((DialogueScreen)OpenScreen()).Next();
			Assert.Equal("Miller: Miller 2", Shown());
			((DialogueScreen)OpenScreen()).Next();
			Assert.Null(Shown());
			Run(20);
			Assert.NotEqual(at, npc.transform.position);
		}

		[Fact]
		public void AnimalMakesANoiseAndEnemyStartsThePlayersAttack()
		{
			GameObject players = PlayerModule();
			GameObject body = players.GetComponent<PlayerManager>().playerPrefab;
			body.AddComponent<AnimatorBehaviour>();
			body.AddComponent<WeaponController>();
			Game(players, AudioModule());
			Animal cow = Thing<Animal>("Cow", new Vector3(5, 0, 0));
			cow.animalNoises = new List<AudioClip> { Clip("moo") };
			Enemy orc = Thing<Enemy>("Orc", new Vector3(-5, 0, 0));
			var animator = PlayerObject().GetComponent<Animator>();
			// The player's animator is given the attack state, and the orc's interaction then sets
			// the player's Attack flag.
			Host.GiveState(animator, (int)AnimatorState.Attack);
			Run();
			// The cow's noise plays on the effects source, not the music source.
			cow.Interact();
			orc.Interact();
			var audio = GameManager.GetInstance<AudioManager>();
			Assert.True(audio.effectsSource.isPlaying);
			Assert.False(audio.musicSource.isPlaying);
			Assert.True(animator.GetBool("Attack"));
		}

		[Fact]
		public void SequenceRunsItsStepsInTurnAndStartsOver()
		{
			Scene();
			Sequence sequence = Steps(Npc("A"), Npc("B"));
			Run();
			// Each step's dialogue opens after the previous one is read through. After the last
			// step nothing is shown, and the next Interact starts again at A.
			sequence.Interact();
			Assert.Equal("A: A 1", Shown());
			ReadThrough();
			Assert.Equal("B: B 1", Shown());
			ReadThrough();
			Assert.Null(Shown());
			sequence.Interact();
			Assert.Equal("A: A 1", Shown());
		}

		[Fact]
		public void ConditionalSequenceFollowsItsNamedState()
		{
			Scene();
			ConditionalSequence conditional = Thing<ConditionalSequence>("Conditional");
			conditional.states = new List<SequenceState>
			{
				new SequenceState { name = "start", sequence = Steps(Npc("A")) },
				new SequenceState { name = "done", sequence = Steps(Npc("B")) },
			};
			Run();
			conditional.Interact();
			Assert.Equal("A: A 1", Shown());
			ReadThrough();
			// SetState with a known name switches to that state's sequence, while the unknown name
			// below keeps "done".
			conditional.SetState("done");
			conditional.Interact();
			Assert.Equal("B: B 1", Shown());
			ReadThrough();
			conditional.SetState("unknown");
			conditional.Interact();
			Assert.Equal("B: B 1", Shown());
		}

		[Fact]
		public void RunOnStartInteractsAtStart()
		{
			Scene();
			new GameObject("Run").AddComponent<RunOnStart>().interactable = Npc("A");
			Run();
			Assert.Equal("A: A 1", Shown());
		}

		[Fact]
		public void QuestRunOnStartSkipsAPendingQuest()
		{
			// The quest manager needs no setup; it holds the quest added below.
			Scene(Module<QuestManager>(q => { }));
			Quest pending = QuestThing("Lost sheep", 1), fresh = QuestThing("Old mill", 2);
			Run();
			GameManager.GetInstance<QuestManager>().Add(pending.data);
			new GameObject("Pending").AddComponent<QuestRunOnStart>().interactable = pending;
			// The quest already added to the manager is skipped. The fresh quest opens a dialogue
			// with the quest's name as title and its description as the line.
			Run();
			Assert.Null(Shown());
			new GameObject("Fresh").AddComponent<QuestRunOnStart>().interactable = fresh;
			Run();
			Assert.Equal("Old mill: Find the mill", Shown());
		}

		/// <summary>
		/// Builds a quest interactable with an outcome object and data holding the id, the name and
		/// a fixed description.
		/// </summary>
		static Quest QuestThing(string name, int id)
		{
			Quest quest = Thing<Quest>(name);
			quest.outcomeObject = new GameObject("Outcome");
			quest.data = ScriptableObject.CreateInstance<Data.Quest>();
			quest.data.id = id;
			quest.data.name = name;
			quest.data.description = "Find the mill";
			return quest;
		}
	}
}
