using FenveRen.Core.DataManagement;

namespace FenveRen.Equipment.Managers
{
    /// <summary>
    /// Item data source persisted under the "Inventory" storage key.
    /// </summary>
    public class InventoryManager : DataSource
    {
        public override void Start()
        {
            storageKey = "Inventory";
            base.Start();
        }
    }
}
