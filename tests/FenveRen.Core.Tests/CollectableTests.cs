/*
 * Checks that the player picks up coins, specials and plain collectables, which updates stats,
 * notices and sounds. Also checks that a group of destructable crates breaks one crate per hit and
 * drops loot. Scene places the player at x = 10, so nothing is collected until a test moves the
 * player onto the pickups at the origin. Every pickup has a trigger collider and a sound.
 */
using System.Collections.Generic;
using System.Linq;
using FenveRen.Core.Items;
using FenveRen.Core.Managers;
using UnityEngine;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class CollectableTests : PartsTest
	{
		// Player at x = 10, audio, a hud with notices.
		static void Scene(params GameObject[] more)
		{
			Game(new[] { PlayerModule(10f), AudioModule(), ScreenModule(Hud()), NoticeModule() }.Concat(more).ToArray());
		}

		static T Pickup<T>(CollectableType type, int value = 0) where T : Collectable
		{
			var thing = new GameObject(typeof(T).Name);
			thing.AddComponent<SphereCollider>().isTrigger = true;
			T pickup = thing.AddComponent<T>();
			pickup.type = type;
			pickup.value = value;
			pickup.soundEffect = Clip("ding");
			return pickup;
		}

		static Collectable Loot<T>(CollectableType type) where T : Collectable
		{
			T loot = Prefab(type.ToString()).AddComponent<T>();
			loot.type = type;
			return loot;
		}

		static DestructableItem Crate(float x)
		{
			var crate = new GameObject("Crate");
			crate.transform.position = new Vector3(x, 0, 0);
			crate.AddComponent<MeshRenderer>();
			crate.AddComponent<MeshCollider>();
			var item = crate.AddComponent<DestructableItem>();
			item.particleObject = Prefab("Dust");
			item.particleObject.AddComponent<ParticleSystem>();
			item.soundEffect = Clip("crack", 0.5f);
			return item;
		}

		/// <summary>
		/// Reads one of the player entity's stats by name.
		/// </summary>
		static int Stat(string name) { return GameManager.GetInstance<PlayerManager>().GetEntity().GetStatValue(name); }

		static bool Effects() { return GameManager.GetInstance<AudioManager>().effectsSource.isPlaying; }

		[Fact]
		public void PlayerCollectsCoinsSpecialsAndCollectables()
		{
			Scene();
			GameManager.Instance.Load();
			Coin coin = Pickup<Coin>(CollectableType.Coin, 5);
			Special special = Pickup<Special>(CollectableType.Experience, 9);
			Collectable plain = Pickup<Collectable>(CollectableType.Experience, 3);
			Run();
			PlayerObject().transform.position = Vector3.zero;
			Run();
			// Money equals the coin's value of 5 and Collectables counts 1. Two notices appear,
			// each with a sprite, and all three pickups are destroyed.
			Assert.Equal((5, 1), (Stat("Money"), Stat("Collectables")));
			Assert.True(Effects());
			Assert.Equal(new[] { "You collected a coin.", "You found a collectable! +1" }, Notes().OrderBy(n => n));
			Assert.All(Notices(), n => Assert.NotNull(n.image.sprite));
			Assert.True(coin == null && special == null && plain == null);
		}

		[Fact]
		public void OnlyThePlayerCollects()
		{
			Scene();
			Coin coin = Pickup<Coin>(CollectableType.Coin, 5);
			// The stranger's collider is at the origin, away from the player at x = 10, and it
			// collects nothing.
			new GameObject("Stranger").AddComponent<SphereCollider>();
			Run(2);
			Assert.True(coin != null);
			Assert.Equal(0, Stat("Money"));
			Assert.Empty(Notes());
		}

		[Fact]
		public void GroupBreaksOneItemPerHitAndItemsDropLoot()
		{
			GameObject drops = Prefab("Drops");
			drops.tag = "Drops";
			// The collectable manager is given the loot prefabs and the drops container, which is
			// found by its tag below.
			Scene(Module<CollectableManager>(m => { m.collectables = new List<Collectable> { Loot<Coin>(CollectableType.Coin), Loot<Collectable>(CollectableType.Experience) }; m.containerObject = drops; }));
			var group = new GameObject("Crates").AddComponent<DestructableGroup>();
			// With two hit points and two crates, the first Destruct breaks the last crate in the
			// list, at x = 8.
			group.hitPoints = 2;
			DestructableItem first = Crate(4), last = Crate(8);
			group.destructableItems = new List<DestructableItem> { first, last };
			Run();
			group.Destruct();
			Run();
			Assert.True(last.GetComponentInChildren<ParticleSystem>().isPlaying);
			Assert.False(first.GetComponentInChildren<ParticleSystem>().isPlaying);
			Assert.True(Effects());
			// The broken crate loses its renderer and collider at once. The crate itself is gone
			// within 30 runs, while the group remains.
			Assert.True(last.GetComponent<MeshRenderer>() == null && last.GetComponent<MeshCollider>() == null);
			Transform loot = GameObject.FindGameObjectWithTag("Drops").transform;
			var dropped = Enumerable.Range(0, loot.childCount).Select(i => loot.GetChild(i).GetComponent<Collectable>()).ToList();
			Assert.Equal(CollectableType.Experience, dropped[0].type);
			Assert.InRange(dropped.Count, 2, 3);
			Assert.All(dropped.Skip(1), c => Assert.IsType<Coin>(c));
			// Drops appear 2 units above the crate, at (8, 2, 0). The first drop is always
			// experience, followed by one or two coins.
			Assert.Equal(new Vector3(8, 2, 0), dropped[0].transform.position);
			Assert.Equal(new Vector3(8, 2, 0), dropped[1].transform.position);
			Run(30);
			Assert.True(last == null && first != null && group != null);
			// The second hit breaks the remaining crate and removes the group.
			group.Destruct();
			Run();
			Assert.True(group == null);
			Assert.True(first.GetComponentInChildren<ParticleSystem>().isPlaying);
		}
	}
}
