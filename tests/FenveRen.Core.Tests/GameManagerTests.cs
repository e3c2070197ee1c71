/*
 * Checks that modules are placed under the Modules container, the player is spawned, and Escape
 * quits.
 */
using FenveRen.Core.Managers;
using UnityEngine;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class GameManagerTests : SceneTest
	{
		[Fact]
		public void LoadsModulesUnderTheContainerAndQuitsOnEscape()
		{
			GameManager game = Game(PlayerModule(), AudioModule());
			Assert.Equal("Modules", GameManager.GetInstance<AudioManager>().transform.parent.name);
			Assert.NotNull(PlayerObject());
			Host.PressKey(KeyCode.Escape);
			Run();
			Assert.True(Host.QuitCalled);
		}
	}
}
