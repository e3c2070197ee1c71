/*
 * Status asset pairing a name and colour with an icon sprite. GetSprite returns that sprite
 * directly instead of loading from Resources.
 */
using UnityEngine;

namespace FenveRen.Core.Data {
	[CreateAssetMenu(fileName = "Status", menuName = "FenveRen/Misc/Status Data", order = 51)]

	public class Status : ScriptableObject, IGetSprite {
		public new string name;
		public Color colour = Color.white;
		public Sprite icon;

		public Sprite GetSprite(){
			return this.icon;
		}
	}
	
}
