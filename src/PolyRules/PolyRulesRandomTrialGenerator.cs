/*
 * Generates random trials and carries the current rule set and the last stimulus and answer shapes
 * from one trial to the next. A rule set is kept for a randomly drawn number of trials and then
 * replaced, with a different id picked when more than one is configured. Each trial clones the
 * previous shapes, re-randomizes the stimulus and builds the correct answer by applying the rules
 * against the stimulus. The incorrect answer first matches the correct answer and then breaks some
 * or all rules against the stimulus. Attributes that no step changes are inherited from the
 * previous trial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Extensions;
using BGC.Parameters.Algorithms;
using Stimuli;
using TaskPattern;
using UnityEngine;

namespace PolyRules
{
    public class PolyRulesRandomTrialGenerator
    {
        private readonly PolyRulesTrialDataConfigSet trialDataConfigSet;
        private readonly RandomTrialGenerationProperties randomGenProps;
        private readonly ShapeBuildInstructions defaultShape;
        /// <summary>
        /// The rule set ids to draw from and the value lists for shapes, colors, textures and sizes
        /// all come from this config.
        /// </summary>
        private PolyRulesTrialGeneratorConfig generatorConfig => trialDataConfigSet.generatorConfig;

        private int trialsSinceRuleSetChange;
        private int trialsForNextRuleSetChange;
        private PolyRulesRuleSet curRuleSet;
        private ShapeBuildInstructions curStim;
        private ShapeBuildInstructions curAnswer1;
        private ShapeBuildInstructions curAnswer2;

        public PolyRulesRandomTrialGenerator(PolyRulesTrialDataConfigSet trialDataConfigSet, RandomTrialGenerationProperties randomGenProps, ShapeBuildInstructions defaultShape)
        {
            this.trialDataConfigSet = trialDataConfigSet;
            this.randomGenProps = randomGenProps;
            this.defaultShape = defaultShape;

            trialsSinceRuleSetChange = -1;
            trialsForNextRuleSetChange = GetRandomNumTrialsForNextRuleChange();
                
            // The current shapes start as the default shape itself; GenerateTrial clones them
            // before any change, so the default is not modified.
            curStim = this.defaultShape;
            curAnswer1 = this.defaultShape;
            curAnswer2 = this.defaultShape;
        }

        private int GetRandomNumTrialsForNextRuleChange()
        {
            // Unity's integer Random.Range excludes its maximum, so with minimum 3 and maximum 6
            // the result is 3, 4 or 5.
            return UnityEngine.Random.Range(randomGenProps.MinNumRepeatsOfSameRule, randomGenProps.MaxNumRepeatsOfSameRule);
        }

        public PolyRulesTaskDatasetItem GenerateTrial(bool shouldSwap)
        {
            trialsSinceRuleSetChange++;
            var changedRuleSet = false;
            // For example, with a drawn length of 4, the change trial resets the counter to 0, the
            // next three trials count 1 to 3, and the fifth trial reaches 4 and replaces the rule
            // set, so each rule set serves 4 trials.
            if (curRuleSet == null || trialsSinceRuleSetChange >= trialsForNextRuleSetChange)
            {
                changedRuleSet = true;
                
                trialsSinceRuleSetChange = 0;
                trialsForNextRuleSetChange = GetRandomNumTrialsForNextRuleChange();

                List<string> availableRuleSetIds;
                // Removing the current id makes a change pick a different rule set when there is
                // more than one id; with a single id, that id is drawn again.
                if (curRuleSet != null && generatorConfig.ruleSetIds.Count > 1)
                {
                    availableRuleSetIds = new List<string>(generatorConfig.ruleSetIds);
                    availableRuleSetIds.Remove(curRuleSet.Id);
                }
                else
                {
                    availableRuleSetIds = generatorConfig.ruleSetIds;
                }
                var newRuleSet = availableRuleSetIds.RandomValue();

                // An id listed in the generator config but absent from the rule set dictionary
                // stops generation with an exception.
                if (trialDataConfigSet.ruleSets.TryGetValue(newRuleSet, out var newRuleSetConfig))
                {
                    curRuleSet = newRuleSetConfig;
                }
                else
                {
                    throw new Exception("RuleSet with ID=" + newRuleSet + " is not found.");
                }
            }
            
            var rules = curRuleSet.ToRulesList();
            // The order matters because ModifyShapeWithRules stops after a limited number of
            // applied rules, so shuffling varies which rules the incorrect answer breaks.
            rules.Shuffle();
            
            // Non-target attributes are re-randomized either on every trial or only on the trial
            // where the rule set changed, depending on which option is set.
            var changeNonTargetAttributesOnThisTrial = randomGenProps.RandomizeNonTargetAttributesEveryTrial || (changedRuleSet && randomGenProps.RandomizeNonTargetAttributesOnRuleChange);

            // Which of the 2 answer candidates is which on this trial?
            var correctAnswerSideIndex = UnityEngine.Random.Range(0, 2);
            
            // Generate a new stimulus and answer shape
            var stim = curStim.Clone();
            // Each answer starts from the previous shape on the same side, so a side keeps
            // whatever attributes no later step changes.
            var correctAnswerShape = correctAnswerSideIndex == 0 ? curAnswer1.Clone() : curAnswer2.Clone();
            var incorrectAnswerShape = correctAnswerSideIndex == 0 ? curAnswer2.Clone() : curAnswer1.Clone();
            
            // When non-target attributes change, all four stimulus attributes get new values;
            // otherwise the rest keep their values from the previous trial.
            if (changeNonTargetAttributesOnThisTrial)
            {
                TrySetRandomValue(generatorConfig.shapes, ref stim.Shape);
                TrySetRandomValue(generatorConfig.colors, ref stim.InnerColor);
                TrySetRandomValue(generatorConfig.textures, ref stim.Texture);
                TrySetRandomValue(generatorConfig.sizes, ref stim.SizeMultiplier);
            }
            else
            {
                // Randomize the properties targeted by the rules so the choices are different
                foreach (var r in rules)
                {
                    switch (r.property)
                    {
                        case PolyRulesMatchProperty.Color:
                            TrySetRandomValue(generatorConfig.colors, ref stim.InnerColor);
                            break;
                        case PolyRulesMatchProperty.Shape:
                            TrySetRandomValue(generatorConfig.shapes, ref stim.Shape);
                            break;
                        case PolyRulesMatchProperty.Texture:
                            TrySetRandomValue(generatorConfig.textures, ref stim.Texture);
                            break;
                        case PolyRulesMatchProperty.Size:
                            TrySetRandomValue(generatorConfig.sizes, ref stim.SizeMultiplier);
                            break;
                    }
                }
            }

            // The correct answer follows every rule against the stimulus: a plain rule copies the
            // stimulus value, and an inverse rule picks a different one.
            ModifyShapeWithRules(correctAnswerShape, rules, stim, false, rules.Count, changeNonTargetAttributesOnThisTrial);

            // The incorrect answer is based off the generated correct answer, but modified to match the
            // rules of the stimulus.
            ModifyShapeWithRules(incorrectAnswerShape, rules, correctAnswerShape, false, rules.Count, false);
            // Unity's integer Random.Range excludes the maximum, so with 3 rules the incorrect
            // answer breaks 1 or 2 of them; with the option off, it breaks every rule that can be
            // applied.
            var numRulesToApplyToIncorrectAnswer =
                randomGenProps.RandomizeIncorrectAnswerRules
                    ? UnityEngine.Random.Range(1, rules.Count)
                    : rules.Count;
            // Reversing the rules makes the incorrect answer differ from the stimulus on plain
            // rules and copy it on inverse rules, so each reversed rule that succeeds is broken.
            ModifyShapeWithRules(incorrectAnswerShape, rules, stim, true, numRulesToApplyToIncorrectAnswer, changeNonTargetAttributesOnThisTrial);

            // The returned item holds these same objects, and the next trial clones them before
            // changing anything, so items already returned are not altered.
            curStim = stim;
            curAnswer1 = correctAnswerSideIndex == 0 ? correctAnswerShape : incorrectAnswerShape;
            curAnswer2 = correctAnswerSideIndex == 0 ? incorrectAnswerShape : correctAnswerShape;

            return new PolyRulesTaskDatasetItem
            {
                swap = shouldSwap,
                ruleSet = curRuleSet,
                stimulus = curStim,
                answer1 = curAnswer1,
                answer2 = curAnswer2,
                correctIndex = correctAnswerSideIndex
            };
        }

        /// <summary>
        /// Walks the rules in order and sets each ruled property on shape from targetShape: copied
        /// when copyFromTarget is true, otherwise a random config value other than the target's.
        /// Only successful assignments count toward limitNumRulesApplied, so a rule whose value
        /// list holds nothing but the target's value is skipped without using up the limit.
        /// Properties that no rule names are randomized afterwards when randomizeNonRuleProps is
        /// set.
        /// </summary>
        private void ModifyShapeWithRules(ShapeBuildInstructions shape, List<PolyRulesSortRule> rules, ShapeBuildInstructions targetShape, bool reverseRules, int limitNumRulesApplied, bool randomizeNonRuleProps)
        {
            var numRulesApplied = 0;
            foreach (var r in rules)
            {
                // For example, inverse=false and reverseRules=false gives copyFromTarget=true, so the
                // property is copied and matches.
                var copyFromTarget = !r.inverse ^ reverseRules;
                var success = false;
                switch (r.property)
                {
                    case PolyRulesMatchProperty.Shape:
                        if (copyFromTarget)
                        {
                            shape.Shape = targetShape.Shape;
                            success = true;
                        }
                        else
                        {
                            success = TrySetRandomValueWithExclusion(generatorConfig.shapes, targetShape.Shape, ref shape.Shape);
                        }
                        break;
                    case PolyRulesMatchProperty.Color:
                        if (copyFromTarget)
                        {
                            shape.InnerColor = targetShape.InnerColor;
                            success = true;
                        }
                        else
                        {
                            success = TrySetRandomValueWithExclusion(generatorConfig.colors, targetShape.InnerColor, ref shape.InnerColor);
                        }
                        break;
                    case PolyRulesMatchProperty.Texture:
                        if (copyFromTarget)
                        {
                            shape.Texture = targetShape.Texture;
                            success = true;
                        }
                        else
                        {
                            success = TrySetRandomValueWithExclusion(generatorConfig.textures, targetShape.Texture, ref shape.Texture);
                        }
                        break;
                    case PolyRulesMatchProperty.Size:
                        if (copyFromTarget)
                        {
                            shape.SizeMultiplier = targetShape.SizeMultiplier;
                            success = true;
                        }
                        else
                        {
                            success = TrySetRandomValueWithExclusion(generatorConfig.sizes, targetShape.SizeMultiplier, ref shape.SizeMultiplier);
                        }
                        break;
                }

                if (success)
                {
                    numRulesApplied++;
                    if (numRulesApplied >= limitNumRulesApplied)
                    {
                        break;
                    }
                }
            }

            if (randomizeNonRuleProps)
            {
                var availableProperties = new[]
                {
                    PolyRulesMatchProperty.Shape, PolyRulesMatchProperty.Color, PolyRulesMatchProperty.Texture,
                    PolyRulesMatchProperty.Size
                };
                // Properties named by any rule are left out, whether or not that rule was applied
                // within the limit.
                var propsNotInRule = availableProperties.Where(p => !rules.Exists(r => r.property == p));
                foreach (var p in propsNotInRule)
                {
                    switch (p)
                    {
                        case PolyRulesMatchProperty.Color:
                            TrySetRandomValue(generatorConfig.colors, ref shape.InnerColor);
                            break;
                        case PolyRulesMatchProperty.Shape:
                            TrySetRandomValue(generatorConfig.shapes, ref shape.Shape);
                            break;
                        case PolyRulesMatchProperty.Texture:
                            TrySetRandomValue(generatorConfig.textures, ref shape.Texture);
                            break;
                        case PolyRulesMatchProperty.Size:
                            TrySetRandomValue(generatorConfig.sizes, ref shape.SizeMultiplier);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false and leaves val unchanged when the list is null or empty, so the shape
        /// keeps its inherited attribute.
        /// </summary>
        private static bool TrySetRandomValue<T>(List<T> list, ref T val)
        {
            if (list == null || list.Count == 0)
                return false;

            val = list.RandomValue();
            return true; 
        }

        private static bool TrySetRandomValueWithExclusion<T>(List<T> list, T exclude, ref T val)
        {
            if (list == null)
                return false;

            // Works on a copy so the config list keeps the excluded value. Remove drops only the
            // first entry equal to exclude, and the result is false when nothing else remains, as
            // with sizes [1.0] and exclude 1.0.
            var listMinusExclusion = new List<T>(list);
            listMinusExclusion.Remove(exclude);
            
            if (listMinusExclusion.Count == 0)
                return false;

            val = listMinusExclusion.RandomValue();
            return true;
        }
    }
}
