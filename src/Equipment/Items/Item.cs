using FenveRen.DataManagement.Data;
using UnityEngine;

namespace FenveRen.Equipment.Items
{
    /// <summary>
    /// An object whose data the inventory keeps.
    /// </summary>
    public class Item : MonoBehaviour
    {
        public Model data;
    }
}
