/*
 * Checks that SaveManager saves and restores the stats, id and time played of the models it is
 * given, how stat changes raise onUpdateValue, and the order in which Config picks a value. The
 * stat test needs no scene, since entities are ScriptableObjects made in code.
 */
using System.Collections.Generic;
using FenveRen.Core.Data;
using FenveRen.Core.Data.Models;
using FenveRen.Core.Entities.Stats;
using FenveRen.Core.Managers;
using FenveRen.DataManagement.Data;
using UnityEngine;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class SaveTests : SceneTest
	{
		static Entity Goblin()
		{
			var goblin = ScriptableObject.CreateInstance<Entity>();
			goblin.key = "Goblin";
			goblin.stats.Add(new BaseStat { name = "Health", value = 10 });
			return goblin;
		}

		static PlatformConfig Platform(RuntimePlatform platform, string view)
		{
			return new PlatformConfig { platform = platform, variables = new List<ConfigVariable> { new ConfigVariable { key = "VIEW", value = view } } };
		}

		[Fact]
		public void SavesAndLoadsStatsIdAndTimePlayed()
		{
			GameObject players = PlayerModule();
			Player data = players.GetComponent<PlayerManager>().playerData;
			Entity goblin = Goblin();
			Game(players, Module<SaveManager>(m => m.models = new List<Model> { data, goblin }));
			var saves = GameManager.GetInstance<SaveManager>();
			var updates = new List<string>();
			data.onUpdateValue.AddListener((stat, value) => updates.Add(stat + value));
			data.SetStat("Money", 5);
			data.IncreaseStat("Money", 3);
			data.DecreaseStat("Money", 2);
			// Each change reports the new total: 5, then 5 + 3 = 8, then 8 - 2 = 6.
			Assert.Equal(new[] { "Money5", "Money8", "Money6" }, updates);
			// These 49 frames plus Game's one make 50 frames of 0.02 s, the 1 s of time played
			// that Save records.
			Run(49);
			saves.Save();
			Assert.Equal(1, data.id);
			Assert.Equal(1f, data.timePlayed, 3);
			data.SetStat("Money", 0);
			goblin.SetStat("Health", 0);
			data.timePlayed = 0;
			// Load brings back what Save wrote, undoing the zeroed money, health and time.
			saves.Load();
			Assert.Equal((6, 10), (data.GetStatValue("Money"), goblin.GetStatValue("Health")));
			Assert.Equal(1f, data.timePlayed, 3);
			Assert.Same(goblin, saves.Get("Goblin"));
			Assert.Same(data, saves.Get("Player"));
			Assert.Null(saves.Get("Dragon"));
			Run(50);
			saves.Save();
			// Another 50 frames add one second to the loaded 1 s.
			Assert.Equal(2f, data.timePlayed, 3);
			var fresh = ScriptableObject.CreateInstance<Player>();
			// A new Player that loads and then saves is also given id 1.
			fresh.Load();
			fresh.Save();
			Assert.Equal(1, fresh.id);
		}

		[Fact]
		public void UnknownStatsAreIgnoredWithoutAnEvent()
		{
			Entity goblin = Goblin();
			int events = 0;
			goblin.onUpdateValue.AddListener((stat, value) => events++);
			goblin.SetStat("Mana", 3);
			goblin.IncreaseStat("Mana", 3);
			goblin.DecreaseStat("Mana", 3);
			// A stat the entity lacks is not added (the count stays 1), raises no event, and
			// GetStatValue returns the given default 7.
			Assert.Equal((0, 7, 1), (events, goblin.GetStatValue("Mana", 7), goblin.stats.Count));
		}

		[Fact]
		public void ConfigPrefersASavedValueToThePlatformsAndThatToTheDefault()
		{
			Game(Module<Config>(c => c.platforms = new List<PlatformConfig> { Platform(RuntimePlatform.Android, "2"), Platform(Application.platform, "1") }));
			Config config = GameManager.GetInstance<Config>();
			// VIEW comes from the entry for the running platform, "1"; SOUND has no entry so the
			// default "0" comes back; a later Set wins over the platform value.
			Assert.Equal(("1", "0"), (config.Get("VIEW", "0"), config.Get("SOUND", "0")));
			config.Set("VIEW", "3");
			Assert.Equal("3", config.Get("VIEW", "0"));
		}
	}
}
