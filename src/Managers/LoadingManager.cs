/*
 * Opens and closes the loading screen, found through the ScreenManager by screenSlug, around a
 * load signalled by OnStartLoad and OnCompleteLoad.
 */
using FenveRen.Core.UI.Managers;
using FenveRen.Core.UI.Screens;
using UnityEngine;

namespace FenveRen.Core.Managers
{
    public class LoadingManager : MonoBehaviour
    {
        public string screenSlug = "loading";

        protected LoadingScreen loadingScreen;

        public void Start()
        {
            SetScreen();
        }

        public void OnStartLoad()
        {
            // Looks the screen up again here in case it was not found at Start.
            SetScreen();

            if (loadingScreen != null)
            {
                loadingScreen.Open();
            }
        }

        public void OnCompleteLoad()
        {
            if (loadingScreen != null)
            {
                loadingScreen.Close();
            }
        }

        public void SetScreen()
        {
            if (loadingScreen == null)
            {
                // Only searched while unresolved; the cast throws if the found screen is not a
                // LoadingScreen.
                loadingScreen = (LoadingScreen)GameManager.GetInstance<ScreenManager>().FindScreen(screenSlug);
            }
        }
    }
}
