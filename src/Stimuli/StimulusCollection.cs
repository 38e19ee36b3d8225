using System;
using System.Collections.Generic;
using Stimuli.Transforms;

namespace Stimuli
{
    /// <summary>
    /// The stimuli an assessment plays and the transforms applied to them. No stimulus type is in
    /// this fragment, so an assessment's list of stimuli is empty.
    /// </summary>
    public class StimulusCollection
    {
        public List<IStimulus> Stimuli { get; } = new List<IStimulus>();

        public TransformCollection TransformCollection { get; } = new TransformCollection();

        /// <summary>
        /// The renderer that synthesizes the collection's sounds. The stimulus synthesis is not in
        /// this fragment.
        /// </summary>
        public StimulusCollectionRenderer ConstructSound()
        {
            throw new NotSupportedException("StimulusCollection.ConstructSound");
        }
    }
}
