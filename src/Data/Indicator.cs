/*
 * Model holding a prefab plus a position vector and a rotation vector, both zero unless set.
 */
using FenveRen.Core.Data.Models;
using UnityEngine;
using FenveRen.DataManagement.Data;
namespace FenveRen.Core.Data {
	public class Indicator : Model {
		public GameObject prefab;
		public Vector3 position = Vector3.zero;
		public Vector3 rotation = Vector3.zero;
	}	
}
