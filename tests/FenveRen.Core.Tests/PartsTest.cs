/*
 * Scene builders for tests that need a notification hud, play types with camera rigs, or both. The
 * helpers return module prefabs for SceneTest.Game, and the lookups read loaded instances back
 * through GameManager.
 */
using System.Collections.Generic;
using System.Linq;
using FenveRen.Core.Controllers;
using FenveRen.Core.Data;
using FenveRen.Core.Display;
using FenveRen.Core.Interaction.ControlSchemes;
using FenveRen.Core.Managers;
using FenveRen.Core.Notifications;
using FenveRen.Core.Schemes;
using FenveRen.Core.UI.Managers;
using UnityEngine;
using UnityEngine.UI;
using Screen = FenveRen.Core.UI.Screens.Screen;

namespace FenveRen.Core.Tests
{
	// Module scenes shared by the notification, quest, collectable, play type and camera tests.
	public abstract class PartsTest : SceneTest
	{
		// A "hud" screen whose "List" element holds the notifications.
		protected static GameObject Hud() { return ScreenPrefab<Screen>("hud", "List"); }

		/// <summary>
		/// A notice prefab with text and icon children, and a NotificationManager that puts its
		/// clones in the hud screen's "List" element; the 30 s default keeps notices up for any
		/// short test.
		/// </summary>
		protected static GameObject NoticeModule(float seconds = 30f)
		{
			GameObject notice = Prefab("Notice");
			var n = notice.AddComponent<UINotification>();
			n.messageText = Child(notice, "Text").AddComponent<Text>();
			n.image = Child(notice, "Icon").AddComponent<Image>();
			n.visibleForTime = seconds;
			return Module<NotificationManager>(m => { m.notificationPrefab = notice; m.slugOfScreenToUse = "hud"; m.containerElementName = "List"; });
		}

		protected static List<UINotification> Notices()
		{
			// Notices come back in the List element's child order, so Notes gives the messages in
			// the order their rows sit.
			Transform list = GameManager.GetInstance<ScreenManager>().FindScreen("hud").FindElement("List").transform;
			return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<UINotification>()).ToList();
		}

		protected static string[] Notes() { return Notices().Select(n => n.messageText.text).ToArray(); }

		// A play type whose camera rig (a follower at z -10) holds a "Pivot" with the camera; it has a holder and a control scheme.
		protected static GameObject PlayTypePrefab(string name, ViewType view, string vr = "none")
		{
			// The rig is the play type's camera prefab; Pivot relies on the camera being a direct
			// child of the "Pivot" object.
			GameObject rig = Prefab(name + "Rig");
			rig.transform.position = new Vector3(0, 0, -10);
			rig.AddComponent<FollowPlayerBehaviour>();
			Child(Child(rig, "Pivot"), "Camera").AddComponent<Camera>();
			var type = Prefab(name).AddComponent<PlayType>();
			type.cameraPrefab = rig;
			type.cameraHolder = Prefab("Holder");
			type.controlScheme = Prefab("Scheme");
			type.controlScheme.AddComponent<ControlScheme>();
			type.viewType = view;
			type.vrDevice = vr;
			return type.gameObject;
		}

		protected static PlayTypeManager PlayScene()
		{
			// Index 0 is first person and index 1 third person, the indexes the play type tests
			// pass to SetPlayType and ChangeViewType; Config is loaded because a view change
			// stores its index there.
			Game(PlayerModule(), Module<Config>(), Module<PlayTypeManager>(m => m.playTypes = new List<GameObject> { PlayTypePrefab("FirstPerson", ViewType.FirstPerson), PlayTypePrefab("ThirdPerson", ViewType.ThirdPerson) }));
			Run();
			return GameManager.GetInstance<PlayTypeManager>();
		}

		protected static Transform Pivot(PlayTypeManager types) { return types.GetCamera().transform.parent; }
	}
}
