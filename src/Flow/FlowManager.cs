/*
 * Loads a scene by name; when showLoading is set, the LoadingManager is told of the start and the
 * completion, and the GameManager's loading flag is raised and lowered around the LoadScene call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FenveRen.Core.Managers;

namespace FenveRen.Core.Flow {
	/// <summary>
	/// Loads scenes, optionally behind the loading screen.
	/// </summary>
	public class FlowManager : MonoBehaviour {
		public void Load (string scene, bool showLoading) {
			if (showLoading) {
				GameManager.GetInstance<LoadingManager>().OnStartLoad();
				GameManager.Instance.SetLoading(true);
			}
			SceneManager.LoadScene(scene);
			if (showLoading) {
				GameManager.GetInstance<LoadingManager>().OnCompleteLoad();
				GameManager.Instance.SetLoading(false);
			}
		}
	}
}
