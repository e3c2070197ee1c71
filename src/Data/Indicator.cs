using FenveRen.Core.Data.Models;
using UnityEngine;
using FenveRen.DataManagement.Data;
namespace FenveRen.Core.Data {
	/// <summary>
	/// Both vectors start at zero until set on the asset.
	/// </summary>
	public class Indicator : Model {
		public GameObject prefab;
		public Vector3 position = new Vector3(0f, 0f, 0f);
		public Vector3 rotation = new Vector3(0f, 0f, 0f);
	}	
}
