using FenveRen.Core.DataManagement;
using FenveRen.DataManagement.Data;

namespace FenveRen.Core.Quests
{
	/// <summary>
	/// Quest data source persisted under the "Quests" storage key.
	/// </summary>
	public class QuestManager : DataSource
    {
		/// <summary>
		/// Start of this instance.
		/// </summary>
		public override void Start()
        {
			// The key is set before base.Start, so the base start runs with it.
			storageKey = "Quests";
			base.Start();
        }

		/// <summary>
		/// Add an item to the source.
		/// </summary>
		/// <param name="item">Item.</param>
		public override void Add(Model item)
        {
			// Duplicate ids are ignored, so the first quest added with an id is kept.
			if (!Exists(item.id))
            {
				base.Add(item);
            }
			
        }

		/// <summary>
		/// Checks whether all the quests in this data source have been completed.
		/// </summary>
		/// <returns><c>true</c>, if completed was ised, <c>false</c> otherwise.</returns>
		public bool IsCompleted()
        {
			bool completed = true;
			// Every item must be a Core.Data.Quest or the cast throws. An empty source counts as
			// completed.
			foreach (Core.Data.Quest item in items)
            {
				completed = item.completed && completed;
            }
			return completed;
        }

		/// <summary>
		/// Complete the quest.
		/// </summary>
		/// <param name="quest">Quest.</param>
		public void Complete(Core.Data.Quest quest)
        {
			Save();
        }
    }
}
