/*
 * Builds one trial from fixed trial data. It copies the default trial entry, overlays the entry
 * picked by the item selector, checks that every required field is set, and applies each property
 * set onto its own clone of the default shape. The rule set is looked up by id in the config set's
 * rule sets, and the caller's swap flag is passed through unchanged.
 */
using System;
using BGC.Parameters.Algorithms;
using Stimuli;
using UnityEngine;

namespace PolyRules
{
    public class PolyRulesFixedTrialGenerator
    {
        private readonly PolyRulesTrialDataConfigSet trialDataConfigSet;
        private readonly FixedTrialGenerationProperties fixedGenProps;
        private readonly ShapeBuildInstructions defaultShape;

        public PolyRulesFixedTrialGenerator(PolyRulesTrialDataConfigSet trialDataConfigSet, FixedTrialGenerationProperties fixedGenProps, ShapeBuildInstructions defaultShape)
        {
            this.trialDataConfigSet = trialDataConfigSet;
            this.fixedGenProps = fixedGenProps;
            this.defaultShape = defaultShape;

            // The selector is initialized once here, before any GenerateTrial call asks it for an
            // index.
            this.fixedGenProps.TrialDataSelector.Initialize();
        }

        public PolyRulesTaskDatasetItem GenerateTrial(bool shouldSwap)
        {
            // The shallow clone lets OverwriteTo replace fields without touching the shared
            // default entry. With no default entry, a blank config is the base, so the selected
            // entry must supply every field.
            var generatorProps = (trialDataConfigSet.defaultTrialData?.ShallowClone() ?? new PolyRulesTrialDataConfig());
            if (trialDataConfigSet.trialData is {Count: > 0})
            {
                var nextIndex = fixedGenProps.TrialDataSelector.GetNextItem();
                // An index past the end is logged and clamped to the last entry; for example, with
                // 3 entries an index of 5 becomes 2.
                if (nextIndex >= trialDataConfigSet.trialData.Count)
                {
                    Debug.LogError($"Item Selector returned index ({nextIndex}) greater than number of options in JSON ({trialDataConfigSet.trialData.Count})! Clamping it...");
                    nextIndex = trialDataConfigSet.trialData.Count - 1;
                }
                trialDataConfigSet.trialData[nextIndex].OverwriteTo(generatorProps);
            }

            if (generatorProps.stimulus == null) throw new Exception("Stimulus on trial is null");
            if (generatorProps.answer1 == null) throw new Exception("Answer1 on trial is null");
            if (generatorProps.answer2 == null) throw new Exception("Answer2 on trial is null");
            if (generatorProps.correctIndex == null) throw new Exception("Correct index on trial is null");
            if (!trialDataConfigSet.ruleSets.TryGetValue(generatorProps.ruleSetId, out var ruleSet))
                throw new Exception("RuleSet with ID=" + generatorProps.ruleSetId + " is not found.");

            // Each shape starts from a fresh clone, so applying one property set never alters the
            // default shape or the other two shapes.
            var stimShape = defaultShape.Clone();
            generatorProps.stimulus?.ApplyTo(stimShape, true);

            var answer1Shape = defaultShape.Clone();
            generatorProps.answer1?.ApplyTo(answer1Shape, true);

            var answer2Shape = defaultShape.Clone();
            generatorProps.answer2?.ApplyTo(answer2Shape, true);
            
            var correctIndex = generatorProps.correctIndex.Value;

            return new PolyRulesTaskDatasetItem
            {
                swap = shouldSwap,
                ruleSet = ruleSet,
                stimulus = stimShape,
                answer1 = answer1Shape,
                answer2 = answer2Shape,
                correctIndex = correctIndex
            };
        }
    }
}
