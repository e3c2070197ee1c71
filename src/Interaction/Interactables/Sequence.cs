/*
 * An Interactable that runs a list of child Interactables one at a time. Start subscribes Next to
 * each child's onExecutionComplete, so a finishing child advances the index and the next child
 * runs at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FenveRen.Core.Interaction.Interactables
{
    public class Sequence : Interactable
    {
        public List<Interactable> interactables;

        private int currentIndex;

        public override void Start()
        {
            base.Start();
            
            foreach (var interactable in interactables)
            {
                interactable.onExecutionComplete.AddListener(Next);
            }

        }

        public override void Interact()
        {
            base.Interact();

            // With two children: index 0 runs, and its completion moves to 1; index 1 runs, and
            // its completion moves to 2. Index 2 is out of range, so Interact resets to 0 without
            // running anything.
            if (currentIndex >= 0 && currentIndex < interactables.Count)
            {
                interactables[currentIndex].Interact();
            }
            else
            {
                Reset();
            }
        }

        public void Next()
        {
            currentIndex++;

            Interact();
        }

        public void Reset()
        {
            currentIndex = 0;
        }
    }
}
