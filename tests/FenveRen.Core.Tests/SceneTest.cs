/*
 * Base for scene tests: Host is cleared around every test, Prefab marks new GameObjects as prefabs
 * for Host, and Run steps Host frame by frame. Game loads module prefabs, each usually made by
 * Module with one configured component, then runs one frame. Parallel runs are off for the
 * assembly because every test uses the one static Host and the static GameManager lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenveRen.Core.Data;
using FenveRen.Core.Entities.Stats;
using FenveRen.Core.Managers;
using FenveRen.Core.UI.Managers;
using FenveRen.Core.UI.Screens;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using Screen = FenveRen.Core.UI.Screens.Screen;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenveRen.Core.Tests
{
	// Builds scenes as the program joins them: module prefabs loaded by a GameManager, frames run.
	public abstract class SceneTest : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test and calls Dispose after it, so each test starts
		/// and ends with a cleared Host.
		/// </summary>
		protected SceneTest() { Host.Clear(); }

		public void Dispose() { Host.Clear(); }

		protected static GameObject Prefab(string name) { return Host.MarkPrefab(new GameObject(name)); }

		protected static GameObject Child(GameObject parent, string name)
		{
			var child = new GameObject(name);
			child.transform.SetParent(parent.transform);
			return child;
		}

		/// <summary>
		/// Time adds up as frames × deltaTime, so Run(50) is one second of game time.
		/// </summary>
		protected static void Run(int frames = 1, float deltaTime = 0.02f)
		{
			for (int i = 0; i < frames; i++) Host.RunFrame(deltaTime);
		}

		// A GameManager in the scene loading the given module prefabs; one frame runs.
		protected static GameManager Game(params GameObject[] modules)
		{
			var game = new GameObject("GameManager").AddComponent<GameManager>();
			// Modules are assigned before the one frame runs.
			game.modules = modules.ToList();
			Run();
			return game;
		}

		protected static GameObject Module<T>(Action<T> setup = null) where T : Component
		{
			GameObject module = Prefab(typeof(T).Name);
			T component = module.AddComponent<T>();
			// setup is optional; without it the component keeps its defaults.
			setup?.Invoke(component);
			return module;
		}

		protected static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
		}

		/// <summary>
		/// seconds × 100 samples at 100 Hz, mono, so Clip(name) lasts one second.
		/// </summary>
		protected static AudioClip Clip(string name, float seconds = 1f) { return AudioClip.Create(name, (int)(seconds * 100), 1, 100, false); }

		// The player prefab (agent, animator, collider, "Marker" child) and its data with two stats.
		protected static GameObject PlayerModule(float x = 0f)
		{
			GameObject player = Prefab("Player");
			player.AddComponent<NavMeshAgent>();
			player.AddComponent<Animator>();
			player.AddComponent<SphereCollider>();
			Child(player, "Marker");
			player.transform.position = new Vector3(x, 0, 0);
			var data = ScriptableObject.CreateInstance<Player>();
			// The player data lists only Money and Collectables, the stats other tests use.
			data.stats = new List<BaseStat> { new BaseStat { name = "Money" }, new BaseStat { name = "Collectables" } };
			return Module<PlayerManager>(m => { m.playerPrefab = player; m.playerData = data; });
		}

		protected static GameObject AudioModule()
		{
			// Both sources sit on the module object itself, giving each audio module two
			// AudioSources.
			return Module<AudioManager>(m => { m.musicSource = m.gameObject.AddComponent<AudioSource>(); m.effectsSource = m.gameObject.AddComponent<AudioSource>(); });
		}

		// A screen prefab of type T with a title and a text (for dialogue screens).
		protected static GameObject ScreenPrefab<T>(string slug, params string[] elements) where T : Screen
		{
			GameObject screen = Prefab(slug);
			T component = screen.AddComponent<T>();
			component.slug = slug;
			component.title = Child(screen, "Title").AddComponent<Text>();
			// Only dialogue screens get a Text child; every screen gets a Title and one empty
			// child per extra element name.
			if (component is DialogueScreen dialogue) dialogue.text = Child(screen, "Text").AddComponent<Text>();
			foreach (string element in elements) Child(screen, element);
			return screen;
		}

		protected static GameObject DialogueModule(params GameObject[] screens)
		{
			return Module<DialogueManager>(m => m.screens = screens.ToList());
		}

		protected static GameObject ScreenModule(params GameObject[] screens)
		{
			return Module<ScreenManager>(m => m.screens = screens.ToList());
		}

		protected static GameObject PlayerObject() { return GameManager.GetInstance<PlayerManager>().GetPlayer(); }

		protected static Screen OpenScreen() { return GameManager.GetInstance<DialogueManager>().GetCurrentScreen(); }
	}
}
