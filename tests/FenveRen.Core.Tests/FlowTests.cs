/*
 * Checks that completed tasks load a scene behind the loading screen, and how the task manager
 * counts progress and fires its completion event.
 */
using System.Collections.Generic;
using FenveRen.Core.Flow;
using FenveRen.Core.Managers;
using FenveRen.Core.Tasks;
using FenveRen.Core.UI.Managers;
using FenveRen.Core.UI.Screens;
using UnityEngine;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class FlowTests : SceneTest
	{
		// A task that Run leaves pending until Finish.
		class Later : Task
		{
			public override void Run() { }
			public void Finish() { completed = true; }
		}

		[Fact]
		public void CompletedTasksLoadTheSceneBehindTheLoadingScreen()
		{
			GameManager game = Game(ScreenModule(ScreenPrefab<LoadingScreen>("loading")), Module<LoadingManager>(), Module<FlowManager>());
			GameObject loading = GameManager.GetInstance<ScreenManager>().FindScreen("loading").gameObject;
			var seen = new List<(bool, bool)>();
			// The scene callback records the loading screen and the loading flag at load time. A
			// single entry means the scene loaded once, with both on.
			Host.RegisterScene("Level", () => seen.Add((loading.activeSelf, game.IsLoading())));
			var tasks = new GameObject("Tasks");
			TaskManager manager = tasks.AddComponent<TaskManager>();
			manager.tasks = new List<Task> { tasks.AddComponent<Task>(), tasks.AddComponent<Task>() };
			manager.onCompleted.AddListener(() => manager.LoadScene("Level"));
			Run(3);
			Assert.Equal(new[] { (true, true) }, seen);
			Assert.False(loading.activeSelf || game.IsLoading());
		}

		[Fact]
		public void ProgressRoundsUpAndOnCompletedFiresOnce()
		{
			var tasks = new GameObject("Tasks");
			TaskManager manager = tasks.AddComponent<TaskManager>();
			var later = new List<Later> { tasks.AddComponent<Later>(), tasks.AddComponent<Later>(), tasks.AddComponent<Later>() };
			manager.tasks = new List<Task>(later);
			int fired = 0;
			manager.onCompleted.AddListener(() => fired++);
			Run();
			later[0].Finish();
			Run();
			// Progress is the finished share rounded up. One of three gives 33.3, shown as 34; two
			// of three gives 66.7, shown as 67.
			Assert.Equal((34f, 0), (manager.Progress(), fired));
			later.ForEach(t => t.Finish());
			Run();
			// Init reopens a task after completion, and onCompleted does not fire again when that
			// task finishes.
			later[0].Init();
			Run();
			Assert.Equal((67f, 1), (manager.Progress(), fired));
			later[0].Finish();
			Run();
			Assert.Equal((100f, 1), (manager.Progress(), fired));
		}
	}
}
