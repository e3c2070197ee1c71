/*
 * Checks wandering animals, the player's animator and footstep behaviours, movement and look-at
 * driven by the nav agent, fading of objects that block the camera's view of the player,
 * conditional display, action sounds and data icons. Player tests dress the player prefab before
 * the game starts, because the player object is spawned from it. Each behaviour that needs a nav
 * agent is expected to throw when its object has none.
 */
using System;
using System.Collections.Generic;
using FenveRen.Core.Audio;
using FenveRen.Core.Behaviours;
using FenveRen.Core.Behaviours.Actions;
using FenveRen.Core.Data;
using FenveRen.Core.Managers;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class BehaviourTests : SceneTest
	{
		/// <summary>
		/// The test switches the display condition through lit.
		/// </summary>
		class Lamp : ConditionalDisplayBehaviour
		{
			public bool lit;
			public override bool CheckForCondition() { return lit; }
		}

		/// <summary>
		/// Each animal carries the Animator whose Speed_f float the tests read.
		/// </summary>
		static NavMeshAgent Animal(string name, Vector3 at)
		{
			var animal = new GameObject(name);
			animal.transform.position = at;
			animal.AddComponent<Animator>();
			NavMeshAgent agent = animal.AddComponent<NavMeshAgent>();
			animal.AddComponent<AnimalBehaviour>();
			return agent;
		}

		static float Speed(NavMeshAgent animal) { return animal.GetComponent<Animator>().GetFloat("Speed_f"); }

		// The player spawned by PlayerManager from a prefab that the given setup dressed.
		static GameObject Player(Action<GameObject> dress)
		{
			// The prefab is dressed before Game, so the spawned player already carries the added
			// components.
			GameObject players = PlayerModule();
			dress(players.GetComponent<PlayerManager>().playerPrefab);
			Game(players);
			return PlayerObject();
		}

		[Fact]
		public void AnimalsWanderSomewhereNearbyEachIntervalAndShowTheirPace()
		{
			Vector3 home = new Vector3(20, 0, 0);
			NavMeshAgent deer = Animal("Deer", home), fox = Animal("Fox", -home);
			WanderBehaviour wander = deer.gameObject.AddComponent<WanderBehaviour>();
			WanderAction roam = fox.gameObject.AddComponent<WanderAction>();
			(wander.wanderRadius, wander.wanderTimer, roam.wanderRadius, roam.wanderTimer, roam.agent) = (3f, 2f, 3f, 2f, fox);
			fox.gameObject.AddComponent<RandomBehaviour>().actions = new() { roam };
			Run();
			Vector3 first = deer.destination, second = fox.destination;
			// Each first destination lies within the radius of its home but not on it.
			Assert.InRange(Vector3.Distance(home, first), 0.001f, 3f);
			Assert.InRange(Vector3.Distance(-home, second), 0.001f, 3f);
			Run();
			Assert.Equal(1f, Speed(deer));
			// Destinations stay the same through 91 runs and have changed by 102. The deer's
			// Speed_f reads 1 while it moves and 0 once it has stopped.
			Run(89);
			Assert.Equal((first, second), (deer.destination, fox.destination));
			Assert.Equal(0f, Speed(deer));
			Run(11);
			Assert.NotEqual(first, deer.destination);
			Assert.NotEqual(second, fox.destination);
			deer.SetDestination(home * 2);
			Run();
			// After the deer is sent away and its agent is disabled, Speed_f reads 0 again.
			deer.enabled = false;
			Run();
			Assert.Equal(0f, Speed(deer));
		}

		[Fact]
		public void BehavioursWithoutAnAgentThrow()
		{
			foreach (Type type in new[] { typeof(WanderBehaviour), typeof(RandomBehaviour), typeof(FootstepBehaviour), typeof(AnimalBehaviour), typeof(AnimatorBehaviour) })
			{
				var thing = new GameObject(type.Name);
				thing.AddComponent<Animator>();
				// Each listed type, added to an object with only an Animator, throws once the
				// scene runs. Host.Clear empties the scene before the next type.
				Assert.Throws<MissingComponentException>(() => { thing.AddComponent(type); Run(); });
				Host.Clear();
			}
		}

		[Fact]
		public void PlayersAnimatorAndFootstepsFollowItsWalk()
		{
			GameObject player = Player(body =>
			{
				body.AddComponent<AudioSource>();
				// The three clips are short, so the step sound changes within a few runs.
				body.AddComponent<FootstepBehaviour>().footstepSounds = new List<AudioClip> { Clip("a", 0.1f), Clip("b", 0.1f), Clip("c", 0.1f) };
				body.AddComponent<AnimatorBehaviour>().female = true;
			});
			var animator = player.GetComponent<Animator>();
			var audio = player.GetComponent<AudioSource>();
			Assert.True(animator.GetBool("Female"));
			player.GetComponent<NavMeshAgent>().SetDestination(new Vector3(0, 0, 3));
			Run();
			Assert.True(animator.GetBool("Moving"));
			Assert.True(audio.isPlaying);
			AudioClip step = audio.clip;
			// The clip played is not "a", yet it sits at index 0 of the list afterwards, so the
			// chosen step is moved to the front.
			Assert.NotEqual("a", step.name);
			Assert.Same(step, player.GetComponent<FootstepBehaviour>().footstepSounds[0]);
			Run(7);
			// After 7 more runs a different step is playing. Once the walk ends, Moving and the
			// audio both stop.
			Assert.NotSame(step, audio.clip);
			Run(50);
			Assert.False(animator.GetBool("Moving"));
			Assert.False(audio.isPlaying);
		}

		[Fact]
		public void LocomotionMovesThePlayerWithItsAgentAndLooksAhead()
		{
			GameObject player = Player(body => { body.AddComponent<LookAtBehaviour>(); body.AddComponent<LocomotionBehaviour>(); });
			var animator = player.GetComponent<Animator>();
			player.GetComponent<NavMeshAgent>().SetDestination(new Vector3(0, 0, 5));
			Run(10);
			Assert.True(animator.GetBool("Moving"));
			// After 10 runs the player is about 0.7 along z, and the look target is (0, 0, 6) with
			// weight 1.
			Assert.InRange(player.transform.position.z, 0.69f, 0.71f);
			Assert.Equal((new Vector3(0, 0, 6), 1f), Host.LookAt(animator));
			Run(80);
			Assert.False(animator.GetBool("Moving"));
			// After 80 more runs the player stands exactly on the destination.
			Assert.Equal(new Vector3(0, 0, 5), player.transform.position);
		}

		[Fact]
		public void ClearSightFadesWhatStandsBeforeThePlayerAndRestoresIt()
		{
			Game(PlayerModule());
			var sight = new GameObject("Camera").AddComponent<ClearSightBehaviour>();
			sight.transform.position = new Vector3(0, 0, -10);
			sight.DistanceToPlayer = 10f;
			// The camera is at z = -10 with a distance of 10, and the wall at z = -5 lies between
			// it and the player.
			sight.TransparentMaterial = new Material(null);
			var wall = new GameObject("Wall");
			wall.transform.position = new Vector3(0, 0, -5);
			wall.AddComponent<SphereCollider>();
			Renderer renderer = wall.AddComponent<MeshRenderer>();
			Material stone = renderer.material = new Material(null);
			Run(40);
			// The wall is given a new material with alpha 0.3, while the stone material keeps
			// alpha 1 so it can be restored.
			Assert.NotSame(stone, renderer.material);
			Assert.Equal((0.3f, 1f), (renderer.material.color.a, stone.color.a));
			// Moved to x = 5, the wall is off that line, so the stone material returns and the
			// TransparencyBehaviour is removed.
			wall.transform.position = new Vector3(5, 0, -5);
			Run(15);
			Assert.Same(stone, renderer.material);
			Assert.True(wall.GetComponent<TransparencyBehaviour>() == null);
		}

		[Fact]
		public void ConditionalDisplayShowsItsObjectByItsCondition()
		{
			Lamp lamp = new GameObject("Lamp").AddComponent<Lamp>(), dark = new GameObject("Dark").AddComponent<Lamp>();
			(lamp.lit, lamp.checkContinuously) = (true, true);
			Run();
			Assert.Equal((true, false), (lamp.gameObject.activeSelf, dark.gameObject.activeSelf));
			lamp.lit = false;
			Run();
			Assert.False(lamp.gameObject.activeSelf);
		}

		[Fact]
		public void ActionSoundPlaysItsSoundOnTheAction()
		{
			Game(AudioModule());
			var bell = new GameObject("Bell").AddComponent<ActionSound>();
			bell.sound = Clip("ding");
			bell.onAction = new UnityEvent();
			Run();
			// The sound goes to the effects source only.
			bell.onAction.Invoke();
			var audio = GameManager.GetInstance<AudioManager>();
			Assert.True(audio.effectsSource.isPlaying);
			Assert.False(audio.musicSource.isPlaying);
		}

		[Fact]
		public void QuestAndRewardGiveTheirIcons()
		{
			var reward = ScriptableObject.CreateInstance<Reward>();
			reward.iconPath = "Icons/Items/Currency";
			// The quest's sprite is named "Quest", while the reward's sprite is loaded from its
			// iconPath and named after the path's last part.
			IGetSprite quest = ScriptableObject.CreateInstance<Data.Quest>();
			Assert.Equal("Quest", quest.GetSprite().name);
			Assert.Equal("Currency", ((IGetSprite)reward).GetSprite().name);
		}
	}
}
