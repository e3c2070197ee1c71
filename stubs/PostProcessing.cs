// Replaces the post-processing package: a volume on a camera holding a profile.
namespace UnityEngine.Rendering.PostProcessing
{
	public class PostProcessProfile : ScriptableObject { }

	public class PostProcessVolume : MonoBehaviour
	{
		public PostProcessProfile profile;
	}
}
