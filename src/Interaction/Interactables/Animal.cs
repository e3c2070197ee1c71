/*
 * An Interactable that plays a random clip from animalNoises through the AudioManager when used.
 */
using System.Collections.Generic;
using FenveRen.Core.Managers;
using UnityEngine;

namespace FenveRen.Core.Interaction.Interactables
{
    public class Animal : Interactable
    {
        public List<AudioClip> animalNoises;

        public override void Interact()
        {
            // The int overload of Random.Range excludes its upper bound, so any index from 0 to
            // Count-1 can be picked, and an empty list makes the indexer throw. base.Interact is
            // not called, so no action is saved.
            var noise = animalNoises[Random.Range(0, animalNoises.Count)];

            GameManager.GetInstance<AudioManager>().PlayEffect(noise);
        }
    }
}
