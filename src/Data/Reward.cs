/*
 * Reward asset with a name, description, amount and colour. GetSprite loads the icon from
 * Resources at iconPath on every call, with no caching.
 */
using UnityEngine;

namespace FenveRen.Core.Data {
	[CreateAssetMenu(fileName = "Reward", menuName = "FenveRen/Misc/Reward Data", order = 51)]

	public class Reward : ScriptableObject, IGetSprite {
		public new string name;
		[TextArea]
		public string description;
		public string iconPath;
		public int amount;
		public Color colour = Color.white;

		public Sprite GetSprite(){
			return Resources.Load<Sprite>(this.iconPath);
		}
	}
}
