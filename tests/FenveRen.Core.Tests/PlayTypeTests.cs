/*
 * Exercises PlayTypeManager switching between play types that each bring a camera rig, holder,
 * control scheme and VR device, SchemeManager swapping schemes, and CameraAdjust applying per-view
 * camera settings. Tests start from PlayScene, call a manager, and run a frame before checking
 * destroyed objects.
 */
using System;
using System.Collections.Generic;
using FenveRen.Core.Cinematics;
using FenveRen.Core.Controllers;
using FenveRen.Core.Data;
using FenveRen.Core.Display;
using FenveRen.Core.Flow;
using FenveRen.Core.Interaction.ControlSchemes;
using FenveRen.Core.Managers;
using FenveRen.Core.Schemes;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.XR;
using Xunit;

namespace FenveRen.Core.Tests
{
	public class PlayTypeTests : PartsTest
	{
		// A scheme that records the names of those unloaded.
		class Named : Scheme
		{
			/// <summary>
			/// Static, so it outlives the destroyed schemes; the test that reads it clears it
			/// first.
			/// </summary>
			public static readonly List<string> unloaded = new List<string>();
			public override void Unload() { unloaded.Add(name); }
		}

		static GameObject SchemePrefab(string name)
		{
			GameObject scheme = Prefab(name);
			scheme.AddComponent<Named>();
			return scheme;
		}

		static FollowPlayerBehaviour Follower(PlayTypeManager types) { return types.GetCurrentPlayType().GetCameraGameObject().GetComponent<FollowPlayerBehaviour>(); }

		static CameraAdjustSetting Setting(ViewType view, float y, bool follow)
		{
			return new CameraAdjustSetting { viewType = view, position = new Vector3(0, y, 0), cameraFollow = follow };
		}

		[Fact]
		public void PlayTypesLoadTheirCameraSchemeAndVolumeAndSwitch()
		{
			PlayTypeManager types = PlayScene();
			int updates = 0;
			types.onUpdated.AddListener(() => updates++);
			Camera first = types.GetCamera();
			// The camera sits under Pivot, then the rig, then the cloned holder, so the holder is
			// three parents up from the camera.
			Assert.Equal("Holder(Clone)", Pivot(types).parent.parent.name);
			var profile = ScriptableObject.CreateInstance<PostProcessProfile>();
			types.SetPostProcessingProfile(profile);
			Assert.Same(profile, first.GetComponent<PostProcessVolume>().profile);
			types.AdjustCamera(new Vector3(0, 2, -3), new Vector3(30, 0, 0), false);
			Assert.Equal(new Vector3(0, 2, -3), Pivot(types).localPosition);
			// A 30° pitch about x turns forward (0, 0, 1) into (0, -sin 30°, cos 30°) = (0, -0.5,
			// 0.866).
			Assert.True(Vector3.Distance(new Vector3(0, -0.5f, 0.866f), Pivot(types).forward) < 0.001f);
			Assert.False(Follower(types).enabled);
			types.ToggleCameraFollow(true);
			Assert.True(Follower(types).enabled);
			types.ChangeViewType(1);
			Run();
			Assert.True(first == null);
			Assert.Equal(ViewType.ThirdPerson, types.GetCurrentPlayType().viewType);
			Assert.Equal("1", Config.Instance.Get("START_VIEW_TYPE_INDEX", "0"));
			// One ControlScheme on the player after the switch shows that the earlier play type's
			// scheme was taken off.
			Assert.Single(PlayerObject().GetComponents<ControlScheme>());
			// A name need only be part of a play type's name: "First" picks FirstPerson.
			types.SetPlayType("First");
			Run();
			// updates counts onUpdated raises since the listener was added: two over all the
			// manager calls above.
			Assert.Equal((ViewType.FirstPerson, 2), (types.GetCurrentPlayType().viewType, updates));
			Assert.False(XRSettings.enabled);
			// A play type added at runtime with vrDevice "Cardboard" turns XR on when chosen; the
			// built-in two use "none".
			types.playTypes.Add(PlayTypePrefab("Headset", ViewType.FirstPerson, "Cardboard"));
			types.SetPlayType("Headset");
			Run();
			Assert.True(types.IsVrActive() && XRSettings.enabled);
			Assert.NotNull(types.GetCamera());
		}

		[Fact]
		public void AnUnknownIndexOrNameLeavesNoPlayType()
		{
			PlayTypeManager types = PlayScene();
			Camera first = types.GetCamera();
			// Index 2 is past both play types: the old camera is still destroyed and nothing takes
			// its place.
			types.SetPlayType(2);
			Run();
			Assert.True(first == null);
			Assert.Null(types.GetCurrentPlayType());
			Assert.False(types.IsVrActive());
			Assert.Throws<NullReferenceException>(() => types.GetCamera());
			// "Person" is in both names and the first in list order, FirstPerson, is chosen.
			types.SetPlayType("Person");
			Run();
			Assert.Equal(ViewType.FirstPerson, types.GetCurrentPlayType().viewType);
			types.SetPlayType("Nothing");
			Run();
			Assert.Null(types.GetCurrentPlayType());
		}

		[Fact]
		public void SchemeManagerKeepsOnlyTheChosenScheme()
		{
			Named.unloaded.Clear();
			Game(Module<SchemeManager>(m => m.schemes = new List<GameObject> { SchemePrefab("Main"), SchemePrefab("Side"), SchemePrefab("Other") }));
			Run();
			var schemes = GameManager.GetInstance<SchemeManager>();
			Scheme main = schemes.GetCurrentScheme();
			// Setting a scheme destroys the previous instance and calls its Unload, which Named
			// records under the clone's name.
			schemes.SetType(1);
			Run();
			Scheme side = schemes.GetCurrentScheme();
			Assert.True(main == null);
			Assert.Equal("Side(Clone)", side.name);
			schemes.SetType("Other");
			Run();
			Assert.True(side == null);
			Assert.Equal("Other(Clone)", schemes.GetCurrentScheme().name);
			// Other is still loaded, so only Main and Side were unloaded, in that order.
			Assert.Equal(new[] { "Main(Clone)", "Side(Clone)" }, Named.unloaded);
		}

		[Fact]
		public void CameraAdjustAppliesTheViewTypesSettingAgainOnUpdates()
		{
			PlayTypeManager types = PlayScene();
			var adjust = new GameObject("Adjust").AddComponent<CameraAdjust>();
			adjust.context = Context.Level;
			adjust.settings = new List<CameraAdjustSetting> { Setting(ViewType.FirstPerson, 1, true), Setting(ViewType.ThirdPerson, 4, false) };
			// This frame lets CameraAdjust put the first person setting (y 1) on the pivot; after
			// the switch it puts third person's y 4 and its follow off.
			Run();
			Assert.Equal(new Vector3(0, 1, 0), Pivot(types).localPosition);
			types.SetPlayType(1);
			Run();
			Assert.Equal(new Vector3(0, 4, 0), Pivot(types).localPosition);
			Assert.False(Follower(types).enabled);
		}
	}
}
