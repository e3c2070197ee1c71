/*
 * Checks how a GameManager built from module prefabs exposes its modules through static lookups,
 * turns away a second manager, and how Loader, LoaderExtender and BackgroundManager place, show
 * and remove what they are given. Each test builds a scene with SceneTest helpers, calls a module,
 * then runs a frame before checking anything Unity destroys or changes only at frame end.
 */
using System.Collections.Generic;
using FenveRen.Core.Managers;
using FenveRen.Core.UI.Managers;
using UnityEngine;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class ModuleLoadingTests : SceneTest
	{
		/// <summary>
		/// Tags the prefab with its own name so the instance loaded from it can later be found with
		/// Found.
		/// </summary>
		static GameObject Tagged(string name)
		{
			GameObject prefab = Prefab(name);
			prefab.tag = name;
			return prefab;
		}

		static GameObject Found(string tag) { return GameObject.FindGameObjectWithTag(tag); }

		[Fact]
		public void FindsModulesAndRemovesOne()
		{
			GameObject audio = AudioModule();
			GameManager game = Game(audio, AudioModule(), PlayerModule());
			// Four sources: each of the two audio modules carries a music and an effects
			// AudioSource from AudioModule.
			Assert.Equal(4, GameManager.GetInstances<AudioSource>().Count);
			Assert.False(GameManager.HasInstance<DialogueManager>());
			Assert.Throws<MissingComponentException>(() => GameManager.GetInstance<DialogueManager>());
			// Removing one of the two audio modules leaves a single AudioManager once the frame
			// that completes the destroy has run.
			game.RemoveModule(audio);
			Run();
			Assert.Single(GameManager.GetInstances<AudioManager>());
			Assert.True(GameManager.HasInstance<PlayerManager>());
		}

		[Fact]
		public void ASecondGameManagerIsDestroyed()
		{
			GameManager first = Game(AudioModule());
			var second = new GameObject("Second").AddComponent<GameManager>();
			Run();
			// Unity's overloaded == reports a destroyed component as null, which a plain
			// Assert.Null would not see.
			Assert.True(second == null);
			Assert.Same(first, GameManager.Instance);
		}

		[Fact]
		public void LoaderPutsSystemsUnderItsContainerAndUnloads()
		{
			Game(Module<Loader>(l => l.systems = new List<GameObject> { Tagged("Weather") }));
			GameObject weather = Found("Weather");
			Assert.Equal("Systems", weather.transform.parent.name);
			GameManager.GetInstance<Loader>().Unload();
			Run();
			Assert.True(weather == null);
		}

		[Fact]
		public void LoaderWithoutAutoLoadOrContainerLoadsOnCallAtTheRoot()
		{
			// An empty containerName makes the loader put its systems at the scene root rather
			// than under a "Systems" object.
			Game(Module<Loader>(l => { l.autoLoad = false; l.containerName = ""; l.systems = new List<GameObject> { Tagged("Weather") }; }));
			var loader = GameManager.GetInstance<Loader>();
			Assert.Null(Found("Weather"));
			Assert.False(loader.IsLoaded());
			loader.Load();
			Assert.Null(Found("Weather").transform.parent);
			Assert.True(loader.IsLoaded());
		}

		[Fact]
		public void LoaderExtenderAddsItsSystemsUnderTheLoadersContainer()
		{
			GameObject loader = Module<Loader>(l => l.systems = new List<GameObject> { Tagged("Weather") });
			Game(Module<LoaderExtender>(e => { e.loader = loader.GetComponent<Loader>(); e.systems = new List<GameObject> { Tagged("Traffic") }; }));
			Transform container = Found("Weather").transform.parent;
			Assert.Equal("Systems", container.name);
			Assert.Same(container, Found("Traffic").transform.parent);
			// Two children: the loader's Weather and the extender's Traffic share one container.
			Assert.Equal(2, container.childCount);
			GameManager.GetInstance<LoaderExtender>().loader.Unload();
			Run();
			Assert.Null(Found("Weather"));
		}

		[Fact]
		public void BackgroundShowsAndHides()
		{
			Game(Module<BackgroundManager>(b => b.backgroundPrefab = Tagged("Sky")));
			GameObject sky = Found("Sky");
			var manager = GameManager.GetInstance<BackgroundManager>();
			manager.ToggleShow(false);
			Run();
			Assert.False(sky.activeSelf);
			manager.ToggleShow(true);
			Run();
			Assert.True(sky.activeSelf);
		}
	}
}
