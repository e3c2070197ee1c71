/*
 * A titled list of text lines that can be made as an asset from the editor's create menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Data {
	[CreateAssetMenu(fileName = "Dialogue", menuName = "FenveRen/Interactables/Dialogue Data", order = 51)]

	public class Dialogue : ScriptableObject {
		public string title;
		[TextArea]
		public List<string> lines;
	}
}
