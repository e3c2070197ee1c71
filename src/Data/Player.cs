using FenveRen.Core.Managers;
using FenveRen.DataManagement.Data;
using UnityEngine;

namespace FenveRen.Core.Data {
	[CreateAssetMenu(fileName = "Player", menuName = "FenveRen/Entities/Player Data", order = 51)]
	public class Player : Entity {
		public string username;
		public float timePlayed;

		/// <summary>
		/// Every player asset starts with id 0 and key "Player" when awakened.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			this.id = 0;
			this.key = "Player";
		}

		public override void SetAttributes(Model model)
		{
			Player player = (Player)model;
			this.username = player.username;
			this.timePlayed = player.timePlayed;
			this.stats = player.stats;
		}
		public override void BeforeSave()
		{
			// Id 0 means unassigned; a real id is fetched once from PlayerManager.
			if (this.id == 0)
			{
				this.SetId();
			}
			// Time.time counts seconds since startup, so saves at 100 s and 160 s add 260 in
			// total.
			this.timePlayed += Time.time;
		}

		public void SetId()
		{
			this.id = GameManager.GetInstance<PlayerManager>().GetId();
		}
	}
}
