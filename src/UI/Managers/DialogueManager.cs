/*
 * Opens a screen by slug from the copies that ScreenManager instantiated, closing the one open
 * before and setting the new one's title. A closed screen stays current, so GetCurrentScreen can
 * return a hidden screen.
 */
using FenveRen.Core.UI.Screens;
using Screen = FenveRen.Core.UI.Screens.Screen;

namespace FenveRen.Core.UI.Managers
{
	/// <summary>
	/// Keeps one screen open at a time.
	/// </summary>
	public class DialogueManager : ScreenManager
	{
		protected Screen currentScreen;

		public void OpenScreen(string slug, string title)
        {
			if (currentScreen != null)
            {
				currentScreen.Close();
            }
			currentScreen = FindScreen(slug);
			currentScreen.Open();
			currentScreen.title.text = title;
        }

		public Screen GetCurrentScreen()
        {
			return currentScreen;
        }
	}
}
