/*
 * Tests that notices of one type stack into a single row with a "+n" count and that each row
 * disappears when its display time runs out.
 */
using FenveRen.Core.Managers;
using FenveRen.Core.Notifications;
using FenveRen.Core.UI.Managers;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class NotificationTests : PartsTest
	{
		// An open hud and notices shown for one second.
		static NotificationManager Scene()
		{
			Game(ScreenModule(Hud()), NoticeModule(1f));
			GameManager.GetInstance<ScreenManager>().FindScreen("hud").Open();
			return GameManager.GetInstance<NotificationManager>();
		}

		[Fact]
		public void NoticesAreGroupedByTypeAndExpire()
		{
			NotificationManager notices = Scene();
			notices.Add(null, "Coin", "coin");
			notices.Add(null, "Gem", "gem");
			notices.Add(null, "Coin", "coin");
			notices.Add(null, "Coin", "coin");
			Assert.Equal(new[] { "Coin +2", "Gem" }, Notes());
			// At 0.02 s a frame, 30 then 25 frames are 1.1 s for the first notices but only 0.5 s
			// for Key, so only Key remains.
			Run(30);
			notices.Add(null, "Key", "key");
			Run(25);
			Assert.Equal(new[] { "Key" }, Notes());
		}

		[Fact]
		public void RepeatsKeepTheFirstExpiryAndAFreshNoticeHasNoCount()
		{
			NotificationManager notices = Scene();
			notices.Add(null, "Coin", "coin");
			// The repeat comes at 0.8 s; 15 more frames reach 1.1 s and the row is gone, so the
			// repeat did not restart its time.
			Run(40);
			notices.Add(null, "Coin", "coin");
			Assert.Equal(new[] { "Coin +1" }, Notes());
			Run(15);
			Assert.Empty(Notes());
			notices.Add(null, "Coin", "coin");
			Assert.Equal(new[] { "Coin" }, Notes());
		}
	}
}
