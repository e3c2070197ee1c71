/*
 * Quest data asset holding text, dialogue and success lines, rewards and a completed flag hidden
 * from the inspector. Awake sets its key to Quest, and GetSprite always loads the same quest icon
 * from Resources.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FenveRen.DataManagement.Data;

namespace FenveRen.Core.Data {
	
	[Serializable]
	[CreateAssetMenu(fileName = "Quest", menuName = "FenveRen/Interactables/Quest Data", order = 51)]

	public class Quest : Model, IGetSprite {
		public string name;
		[TextArea]
		public string description;
		[TextArea]
		public List<string> dialogueLines;
		[TextArea]
		public List<string> successLines;
		public List<Reward> rewards;
		[HideInInspector]
		public bool completed;

		public override void Awake()
		{
			base.Awake();
			this.key = "Quest";
		}
		public override void SetAttributes(Model model)
		{
			// Every field, completed included, is taken from the given quest. The lists are shared
			// rather than copied, and a model that is not a Quest makes the cast throw.
			Quest quest = (Quest)model;
			this.name = quest.name;
			this.description = quest.description;
			this.dialogueLines = quest.dialogueLines;
			this.successLines = quest.successLines;
			this.rewards = quest.rewards;
			this.completed = quest.completed;
		}

		public Sprite GetSprite(){
			return Resources.Load<Sprite>("Icons/Quests/Quest");
		}
	}
}
