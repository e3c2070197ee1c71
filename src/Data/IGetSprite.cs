/*
 * Something that can hand back a sprite on request.
 */
using UnityEngine;

namespace FenveRen.Core.Data {
	public interface IGetSprite {
		Sprite GetSprite();
	}
}
