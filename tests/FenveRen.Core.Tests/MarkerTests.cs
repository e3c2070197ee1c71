/*
 * Checks markers that show one prefab per named state, a UI item that opens its panel, and a codex
 * that shows a world-space canvas. A marker with a container places its object at that container;
 * without one, it places the object above itself.
 */
using System.Collections.Generic;
using FenveRen.Core.Interaction;
using FenveRen.Core.Items;
using FenveRen.Core.Managers;
using UnityEngine;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class MarkerTests : SceneTest
	{
		static Marker NewMarker(Vector3 at)
		{
			var marker = new GameObject("Npc").AddComponent<Marker>();
			marker.transform.position = at;
			// States are matched by name, and the tests expect "new" to show first.
			marker.states = new List<MarkerState> { State("new"), State("done") };
			return marker;
		}

		static MarkerState State(string name)
		{
			GameObject prefab = Prefab(name);
			prefab.tag = name;
			return new MarkerState { name = name, prefab = prefab };
		}

		[Fact]
		public void MarkerUiItemAndCodexShowTheirObjects()
		{
			Game(PlayerModule(3f));
			Transform container = GameManager.GetInstance<PlayerManager>().GetContainer("Marker").transform;
			NewMarker(Vector3.zero).container = container;
			var item = new GameObject("Sign").AddComponent<UIItem>();
			item.canvas = Child(item.gameObject, "Panel");
			GameObject canvas = Prefab("Canvas");
			canvas.AddComponent<RectTransform>();
			canvas.AddComponent<Canvas>();
			var codex = new GameObject("Codex").AddComponent<Codex>();
			codex.transform.position = new Vector3(1, 0, 0);
			codex.canvasObject = canvas;
			codex.canvasPosition = new Vector3(0, 2, 0);
			Run();
			Assert.Equal("new(Clone)", container.GetChild(0).name);
			// With a container, the marker's clone sits at the container's position, (3, 0, 0),
			// where the player stands.
			Assert.Equal(new Vector3(3, 0, 0), container.GetChild(0).position);
			Assert.False(item.canvas.activeSelf);
			item.OpenCanvas();
			Assert.True(item.canvas.activeSelf);
			Canvas shown = codex.GetComponentInChildren<Canvas>();
			Assert.Equal(RenderMode.WorldSpace, shown.renderMode);
			// The codex canvas is in world space, placed at the codex position plus
			// canvasPosition: (1, 0, 0) + (0, 2, 0).
			Assert.Equal(new Vector3(1, 2, 0), shown.transform.position);
		}

		[Fact]
		public void MarkerReplacesItsObjectKeepsItForAnUnknownStateAndCodexNeedsACanvas()
		{
			Marker marker = NewMarker(new Vector3(1, 1, 1));
			Run();
			GameObject first = GameObject.FindGameObjectWithTag("new");
			// Without a container, the object sits 2 units above the marker, so (1, 1, 1) gives
			// (1, 3, 1).
			Assert.Equal(new Vector3(1, 3, 1), first.transform.position);
			marker.SetState("done");
			// The unknown state "lost" keeps the "done" object in place.
			marker.SetState("lost");
			Run();
			Assert.True(first == null);
			Assert.Equal(new Vector3(1, 3, 1), GameObject.FindGameObjectWithTag("done").transform.position);
			new GameObject("Codex").AddComponent<Codex>();
			// A codex without a canvasObject throws when the scene runs.
			Assert.Throws<MissingComponentException>(() => Run());
		}
	}
}
