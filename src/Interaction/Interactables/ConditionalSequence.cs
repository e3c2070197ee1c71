/*
 * An Interactable that forwards each interaction to one of several named Sequences. Start selects
 * the first state, and SetState switches to another by name. Interact runs the selected state's
 * Sequence after the base interaction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Interaction.Interactables
{
    public class ConditionalSequence : Interactable
    {
        public List<SequenceState> states;

        protected SequenceState currentState;

        public override void Start()
        {
            base.Start();

            // With no states, currentState stays null and Interact only does the base work.
            if (states.Count > 0)
            {
                currentState = states[0];
            }
        }

        public override void Interact()
        {
            base.Interact();

            if (currentState != null)
            {
                currentState.sequence.Interact();
            }
        }

        public void SetState(string state)
        {
            // An unknown name returns null, and the current state is kept.
            var sequence = Find(state);
            
            // SequenceState.ToString returns its name, so this logs the state's name, or null when
            // none matched.
            Debug.Log(sequence);
            
            if (sequence != null)
            {
                currentState = sequence;
            }
        }

        public SequenceState Find(string state)
        {
            // List.Find returns the first state with exactly that name, or null.
            return states.Find(current => current.name == state);
        }
    }
}
