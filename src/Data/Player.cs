/*
 * Player data asset that adds a username and play time to Entity. Awake routes money and
 * collectable events into the Money and Collectables stats. BeforeSave asks the PlayerManager for
 * a real id while the id is still 0, and adds the seconds since the last save to timePlayed.
 */
using FenveRen.Core.Managers;
using FenveRen.DataManagement.Data;
using UnityEngine;

namespace FenveRen.Core.Data {
	[CreateAssetMenu(fileName = "Player", menuName = "FenveRen/Entities/Player Data", order = 51)]
	public class Player : Entity {
		public string username;
		public float timePlayed;
		private float lastSaveTime;

		/// <summary>
		/// Every player asset starts with id 0 and key "Player" when awakened, its money and
		/// collectable events joined to its stats.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			this.id = 0;
			this.key = "Player";
			this.onAddMoney.AddListener(value => this.IncreaseStat("Money", value));
			this.onAddCollectable.AddListener(() => this.IncreaseStat("Collectables", 1));
		}

		public override void SetAttributes(Model model)
		{
			Player player = (Player)model;
			this.username = player.username;
			this.timePlayed = player.timePlayed;
			// Unlike Entity.SetAttributes, this also copies username and timePlayed, while this
			// asset's own lastSaveTime is left as it is.
			this.stats = player.stats;
		}
		public override void BeforeSave()
		{
			if (this.id == 0)
			{
				this.SetId();
			}
			// Time.time counts from game start and lastSaveTime starts at 0, so the first save
			// adds all the time so far. For example, saves at 100 and 160 add 100 and then 60.
			this.timePlayed += Time.time - this.lastSaveTime;
			this.lastSaveTime = Time.time;
		}

		public void SetId()
		{
			this.id = GameManager.GetInstance<PlayerManager>().GetId();
		}
	}
}
