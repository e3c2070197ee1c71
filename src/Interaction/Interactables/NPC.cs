/*
 * An Interactable that opens a dialogue when used. Interact stops any WanderBehaviour on the NPC,
 * opens the dialogue screen titled from dialogueData, fills it with the lines and hands it
 * onExecutionComplete as its close event. Start hooks ContinueMovement to that event, so wandering
 * resumes when the dialogue closes. Start does not call base.Start, so no indicator is spawned.
 */
using FenveRen.Core.Behaviours;
using FenveRen.Core.Data;
using FenveRen.Core.Managers;
using FenveRen.Core.UI.Managers;
using FenveRen.Core.UI.Screens;
using UnityEngine;

namespace FenveRen.Core.Interaction.Interactables
{
    public class NPC : Interactable
    {
        public Dialogue dialogueData;
        
        protected DialogueScreen dialogue;

        public override void Start()
        {
            onExecutionComplete.AddListener(() =>
            {
                ContinueMovement();
            });
        }

        public override void Interact()
        {
            base.Interact();

            StopMovement();

            // The screen must be opened first, because the next line takes whatever screen the
            // DialogueManager reports as current; the cast throws if that screen is not a
            // DialogueScreen.
            GameManager.GetInstance<DialogueManager>().OpenScreen("dialogue", dialogueData.title);
            dialogue = (DialogueScreen)GameManager.GetInstance<DialogueManager>().GetCurrentScreen();

            dialogue.Set(dialogueData.lines.ToArray());
            dialogue.SetOnCloseEvent(onExecutionComplete);
        }

        public void StopMovement()
        {
            var behaviour = GetComponent<WanderBehaviour>();

            if (behaviour != null)
            {
                behaviour.Stop();
            }
        }

        public void ContinueMovement()
        {
            var behaviour = GetComponent<WanderBehaviour>();

            if (behaviour != null)
            {
                behaviour.Continue();
            }
        }
    }
}
