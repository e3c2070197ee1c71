/*
 * Data asset holding a list of named integer stats and the events tied to them. Lookups match by
 * name and take the first hit. SetStat, IncreaseStat and DecreaseStat change a stat and raise
 * onUpdateValue with its name and new value, and all three do nothing when the name is not found.
 * SetAttributes shares the other entity's stats list rather than copying its items.
 */
using FenveRen.Core.Entities.Stats;
using FenveRen.Core.Data;
using FenveRen.Core.Data.Models;
using System.Collections.Generic;
using FenveRen.Core.Events;
using FenveRen.DataManagement.Data;
using UnityEngine;

namespace FenveRen.Core.Data {
	[CreateAssetMenu(fileName = "Entity", menuName = "FenveRen/Entities/Entity Data", order = 51)]
	public class Entity : Model {

		public UpdatedValueEvent onUpdateValue = new UpdatedValueEvent();
		public UnityEngine.Events.UnityEvent<int> onAddMoney = new UnityEngine.Events.UnityEvent<int>();
		public UnityEngine.Events.UnityEvent onAddCollectable = new UnityEngine.Events.UnityEvent();
		public List<BaseStat> stats = new List<BaseStat>();
		public override void SetAttributes(Model model)
		{
			// Passing a model that is not an Entity makes this cast throw.
			Entity entity = (Entity)model;
			this.stats = entity.stats;

		}

		public override void BeforeSave () {}

		public BaseStat GetStat (string name) {
			return this.stats.Find ((x) => x.name == name);
		}
		public int GetStatValue (string name, int defaultValue = 0) {
			// An unknown name returns defaultValue, which is 0 unless given, so callers cannot
			// tell a missing stat from one that holds that value.
			BaseStat stat = this.stats.Find ((x) => x.name == name);
			
			if (stat != null) {
				return stat.value;
			}

			return defaultValue;
		}

		public void SetStat (string name, int value) {
			BaseStat stat = this.GetStat (name);
			if (stat != null) {
				stat.value = value;
				this.onUpdateValue.Invoke (name, stat.value);
			}
		}
		public void IncreaseStat (string name, int value) {
			BaseStat stat = this.GetStat (name);
			if (stat != null) {
				stat.value += value;
				this.onUpdateValue.Invoke (name, stat.value);
			}
		}
		public void DecreaseStat (string name, int value) {
			BaseStat stat = this.GetStat (name);
			if (stat != null) {
				// No bounds are applied. For example, a value of 3 decreased by 5 becomes -2.
				stat.value -= value;
				this.onUpdateValue.Invoke (name, stat.value);
			}
		}

	}
}
