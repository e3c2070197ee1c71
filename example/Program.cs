// The start: does the host's part that Unity would. It builds one scene from the project's
// classes on the engine stand-in and runs its frames, reading a command a line:
// action (presses the "Action" button), next (the open dialogue's next line), escape (quits).
using System;
using System.Collections.Generic;
using FenveRen.Core.Data;
using FenveRen.Core.Interaction;
using FenveRen.Core.Interaction.Interactables;
using FenveRen.Core.Managers;
using FenveRen.Core.UI.Managers;
using FenveRen.Core.UI.Screens;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// Templates built here are handed to managers, which instantiate their own copies; PlayerManager
// and ScreenManager work with those copies, not with these objects.
GameObject Prefab(string name) => Host.MarkPrefab(new GameObject(name));
GameObject Child(GameObject parent, string name)
{
	var child = new GameObject(name);
	child.transform.SetParent(parent.transform);
	return child;
}

GameObject player = Prefab("Player");
player.AddComponent<NavMeshAgent>();
player.AddComponent<Animator>();
player.AddComponent<SphereCollider>();
// Marker is a direct child, the kind PlayerManager.GetContainer looks up by name.
Child(player, "Marker");
GameObject players = Prefab("PlayerManager");
var playerManager = players.AddComponent<PlayerManager>();
playerManager.playerPrefab = player;
playerManager.playerData = ScriptableObject.CreateInstance<Player>();

GameObject audio = Prefab("AudioManager");
var audioManager = audio.AddComponent<AudioManager>();
audioManager.musicSource = audio.AddComponent<AudioSource>();
audioManager.effectsSource = audio.AddComponent<AudioSource>();

GameObject screen = Prefab("DialogueScreen");
var dialogueScreen = screen.AddComponent<DialogueScreen>();
// FindScreen compares slugs exactly, so this must match the slug the screen is opened with.
dialogueScreen.slug = "dialogue";
dialogueScreen.title = Child(screen, "Title").AddComponent<Text>();
dialogueScreen.text = Child(screen, "Text").AddComponent<Text>();
GameObject dialogues = Prefab("DialogueManager");
// ScreenManager's Awake instantiates this template hidden under the manager, so the screen that
// opens is that copy, which the loop below reaches through GetCurrentScreen rather than through
// dialogueScreen.
dialogues.AddComponent<DialogueManager>().screens = new List<GameObject> { screen };

GameObject interactables = Prefab("InteractableManager");
interactables.AddComponent<InteractableManager>().marker = Prefab("ActionMarker");

new GameObject("GameManager").AddComponent<GameManager>().modules = new List<GameObject> { players, audio, dialogues, interactables };

var npc = new GameObject("NPC");
npc.AddComponent<SphereCollider>().isTrigger = true;
var dialogue = ScriptableObject.CreateInstance<Dialogue>();
dialogue.title = "The miller";
dialogue.lines = new List<string> { "Good day, traveller.", "The river turns my wheel day and night." };
npc.AddComponent<NPC>().dialogueData = dialogue;
npc.AddComponent<ProximityCheck>();

Host.RunFrame();
Host.RunFrame();
string line;
// The loop ends on quit, and also at the end of input, where ReadLine gives null.
while (!Host.QuitCalled && (line = Console.ReadLine()) != null)
{
	// This is read before the command, so next goes to the screen open at that moment; it stays
	// null until a screen has been opened.
	var open = (DialogueScreen)GameManager.GetInstance<DialogueManager>().GetCurrentScreen();
	switch (line.Trim())
	{
		case "action": Host.PressButton("Action"); break;
		case "next": open?.Next(); break;
		case "escape": Host.PressKey(KeyCode.Escape); break;
		default: Console.WriteLine("Commands: action, next, escape"); break;
	}
	// One frame after each command lets the press or key take effect before the result is printed.
	Host.RunFrame();
	open = (DialogueScreen)GameManager.GetInstance<DialogueManager>().GetCurrentScreen();
	// A closed screen remains the current one, so activeSelf tells a shown screen from a closed
	// one.
	Console.WriteLine(open != null && open.gameObject.activeSelf ? "[" + open.title.text + "] " + open.text.text : "(no screen open)");
}
