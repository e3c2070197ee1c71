/*
 * Pairs a name with a Sequence for ConditionalSequence, which selects states by this name;
 * ToString returns the name.
 */
using System;

namespace FenveRen.Core.Interaction.Interactables
{
    [Serializable]
    public class SequenceState
    {
        public string name;
        public Sequence sequence;
        
        public override string ToString()
        {
            return name;
        }
    }
}
