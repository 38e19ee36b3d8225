/*
 * Builds the end-of-session summary model from the game modes played and passes it to the feedback
 * activity. ShowSessionFeedback clears the per-session lists and then calls FillModels. FillModels
 * calls FillFeedbackModel once for each of the first two modes, and each of those calls also
 * appends that assessment's previous and current highest levels to two parallel lists.
 * CreateSessionFeedbackModel then reads those lists by index to work out a capped cash total and
 * the featured-level boxes. FillFeedbackModel must therefore run for every training before
 * CreateSessionFeedbackModel, because index 0 and index 1 in the lists must line up with training1
 * and training2.
 */
using System.Collections.Generic;
using System.Linq;
using ActivityUx;
using BGC.Settings;
using BGC.Study;
using BGC.Users;
using DorbeDex.Popz;
using UnityEngine;
using GameMode = DorbeDex.Popz.GameMode;
using ActivityUx;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// Behaves like a wrapper for the activity feedback.
    /// Handles model filling, calls activity prefab.
    /// </summary>
    public class EndSessionFeedback : MonoBehaviour
    {
        
        /// <summary>
        /// Rebuilt on every CreateSessionFeedbackModel call and handed to feedbackActivity; it is
        /// not rebuilt when no game modes were played.
        /// </summary>
        private SessionFeedbackModel sessionModel;
        /// <summary>
        /// One (level, assessment) entry per filled game mode, in call order. Each level is the
        /// second-to-last recorded highest level, or 0 when there are fewer than two records.
        /// </summary>
        List<(float, RecollectDataManager.Assessment)> previousTrainingHighestLevels = new List<(float, RecollectDataManager.Assessment)>();
        /// <summary>
        /// Parallel to previousTrainingHighestLevels, but each entry holds the last recorded
        /// highest level, or 0 when there are no records.
        /// </summary>
        List<(float, RecollectDataManager.Assessment)> currentTrainingHighestLevels = new List<(float, RecollectDataManager.Assessment)>();

        /// <summary>
        /// A public field, so Unity can assign it from the scene or prefab; it receives the
        /// finished session model.
        /// </summary>
        public Feedback feedbackActivity;

        /// <summary>
        /// When true, box 1 shows the dollar totals instead of the highest level. It is reset to
        /// false at the start of each ShowSessionFeedback call.
        /// </summary>
        private bool CashRewardMode;

        /// <summary>
        /// NOTE: This is called when the sessions ends
        /// </summary>
        public void ShowSessionFeedback(List<GameMode> gameModesInSession)
        {
            // Resets the mode flag for this session before any totals are chosen.
            CashRewardMode = false;
            // The lists live on this component between sessions. Without the clears, index 0 would
            // still hold an earlier session's entry, and the boxes would show the wrong levels.
            previousTrainingHighestLevels.Clear();
            currentTrainingHighestLevels.Clear();

            // Must run before the activity call below, because it assigns sessionModel. Its return
            // value is not used here.
            FillModels(gameModesInSession);

            /// Gets session feedback activity + invokes.
            /// Passes feedbackModel object to it.
            feedbackActivity.ShowSessionFeedback(sessionModel, FeedbackDone);
        }

        /// <summary>
        /// Call to specific callers for filling
        /// models
        /// </summary>
        /// <param name="gameModesInSession"></param>
        /// <returns></returns>
        private bool FillModels(List<GameMode> gameModesInSession)
        {
            /// Handles the case where the user doesn't play.
            if(gameModesInSession.Count == 0)
            { return false; }
            
            /// Handles users with only one game play.
            if (gameModesInSession.Count == 1)
            {
                // Besides returning the model, this call appends one entry to each highest-level
                // list. That gives both lists a Count of 1 before the session model is built.
                var gameMode1Feedback = FillFeedbackModel(gameModesInSession[0]);
                CreateSessionFeedbackModel(gameMode1Feedback);
            }

            /// Handles users with only two games played.
            else if (gameModesInSession.Count == 2)
            {
                // Both fills happen before the session model is built, so the lists hold index 0
                // for the first mode and index 1 for the second by the time
                // CreateSessionFeedbackModel reads them.
                var gameMode1Feedback = FillFeedbackModel(gameModesInSession[0]);
                var gameMode2Feedback = FillFeedbackModel(gameModesInSession[1]);
                CreateSessionFeedbackModel(gameMode1Feedback, gameMode2Feedback);
            }

            /// We expect to never fall into this block, but catch it if it
            /// happens. We'll just ignore the third game mode since the feedback layout
            /// doesn't support it.
            else
            {
                // Only the first two modes are filled, so the highest-level lists hold exactly two
                // entries and the reward code takes its two-training branch.
                var gameMode1Feedback = FillFeedbackModel(gameModesInSession[0]);
                var gameMode2Feedback = FillFeedbackModel(gameModesInSession[1]);
                CreateSessionFeedbackModel(gameMode1Feedback, gameMode2Feedback);
                Debug.Log("RM: Too many training elements! Showing first two.");
            }
            
            return true;
        }

        /// <summary>
        /// Fills the session feedback model given multiple AssessmentFeedbackModels
        /// </summary>
        /// <param name="training1"></param>
        /// <param name="training2"></param>
        private void CreateSessionFeedbackModel(AssessmentFeedbackModel training1, AssessmentFeedbackModel training2 = null)
        {
            // A null second training selects the single-box layout both here and in the feature
            // section further down.
            if (training2 == null)
            {
                // The session counter comes from ProtocolManager.SessionNumber, and the maximum is
                // the number of entries in the current protocol.
                sessionModel = new SessionFeedbackModel()
                {
                    training1 = training1,
                    training2 = null,
                    currentSessionNumber = ProtocolManager.SessionNumber,
                    maxSessionNumber = ProtocolManager.currentProtocol.Count
                };
            }
            else
            {
                sessionModel = new SessionFeedbackModel()
                {
                    training1 = training1,
                    training2 = training2,
                    currentSessionNumber = ProtocolManager.SessionNumber,
                    maxSessionNumber = ProtocolManager.currentProtocol.Count
                };
                
                // This happens when someone plays the same game twice in a session
                if (sessionModel.training1.assessmentName == sessionModel.training2.assessmentName &&
                    sessionModel.training1.itemsCollected == sessionModel.training2.itemsCollected &&
                    sessionModel.training1.memoryScore == sessionModel.training2.memoryScore)
                {
                    // Only the model's reference is dropped. The highest-level lists still hold
                    // two entries, so both reward totals still take the lower of the two earnings.
                    // The box-2 branch below tests the parameter training2, not
                    // sessionModel.training2, so box 2 is still filled in this case.
                    sessionModel.training2 = null;
                }
            }

            // Both totals read the highest-level lists that FillFeedbackModel filled. The results
            // are used only in cash mode, but they are computed either way.
            UpdatePreviousRewardTotal();
            UpdateCurrentRewardTotal();

            if (CashRewardMode)
            {
                sessionModel.box1FeatureType = SessionFeedbackModel.FeatureType.Dollars;
                sessionModel.featuredValuePrev1 = previousRewardTotal;
                sessionModel.featuredValueCurr1 = currentRewardTotal;
                sessionModel.featuredTitle1 = "Completion Pay";
                // The flag is set only on a strict increase. For example, a previous total of 3.0
                // and a current total of 3.0 leave it false.
                if (currentRewardTotal > previousRewardTotal)
                {
                    sessionModel.feature1Changed = true;
                }
                else
                {
                    sessionModel.feature1Changed = false;
                }
            }
            else
            {
                /// If they have played only one game,
                /// show previous<->current for that one.
                if (training2 == null)
                {
                    sessionModel.box1FeatureType = SessionFeedbackModel.FeatureType.Levels;
                    // Index 0 matches training1 because the first FillFeedbackModel call appended
                    // first. For example, recorded highest levels [3, 4, 6] give a previous value
                    // of 4 and a current value of 6, so feature1Changed becomes true.
                    sessionModel.featuredValuePrev1 = previousTrainingHighestLevels[0].Item1;
                    sessionModel.featuredValueCurr1 = currentTrainingHighestLevels[0].Item1;
                    sessionModel.featuredTitle1 = "Highest " + training1.assessmentName;
                    if (currentTrainingHighestLevels[0].Item1 > previousTrainingHighestLevels[0].Item1)
                    {
                        sessionModel.feature1Changed = true;
                    }
                    else
                    {
                        sessionModel.feature1Changed = false;
                    }
                    // With one training, box 2 is marked as having no feature.
                    sessionModel.box2FeatureType = SessionFeedbackModel.FeatureType.None;
                }
                else
                {
                    sessionModel.box1FeatureType = SessionFeedbackModel.FeatureType.Levels;
                    sessionModel.featuredValuePrev1 = previousTrainingHighestLevels[0].Item1;
                    sessionModel.featuredValueCurr1 = currentTrainingHighestLevels[0].Item1;
                    sessionModel.featuredTitle1 = "Highest " + training1.assessmentName;
                    if (currentTrainingHighestLevels[0].Item1 > previousTrainingHighestLevels[0].Item1)
                    {
                        sessionModel.feature1Changed = true;
                    }
                    else
                    {
                        sessionModel.feature1Changed = false;
                    }

                    sessionModel.box2FeatureType = SessionFeedbackModel.FeatureType.Levels;
                    // Index 1 is the entry appended by the second FillFeedbackModel call, matching
                    // training2.
                    sessionModel.featuredValuePrev2 = previousTrainingHighestLevels[1].Item1;
                    sessionModel.featuredValueCurr2 = currentTrainingHighestLevels[1].Item1;
                    sessionModel.featuredTitle2 = "Highest " + training2.assessmentName;
                    if (currentTrainingHighestLevels[1].Item1 > previousTrainingHighestLevels[1].Item1)
                    {
                        sessionModel.feature2Changed = true;
                    }
                    else
                    {
                        sessionModel.feature2Changed = false;
                    }
                }
            }
        }
        /// <summary>
        /// Creates an AssessmentFeedbackModel from a GameMode
        /// </summary>
        /// <param name="gameMode"></param>
        /// <returns></returns>
        private AssessmentFeedbackModel FillFeedbackModel(DorbeDex.Popz.GameMode gameMode)
        {
            AssessmentFeedbackModel model;
            // Only Span and NBack build a model and add highest-level entries. Any other mode
            // logs, returns null and adds nothing to either list.
            switch (gameMode)
            {
                case DorbeDex.Popz.GameMode.Span:
                    model = FillSpanModel();
                    // Called after the model is built, so the list entry lands at the same
                    // position as this training in the session.
                    AddPreviousAndCurrentHighestEntries(RecollectDataManager.Assessment.SPAN);
                    break;
                case DorbeDex.Popz.GameMode.NBack:
                    model = FillNBackModel();
                    AddPreviousAndCurrentHighestEntries(RecollectDataManager.Assessment.NBACK);
                    break;

                /// We don't support the deprecated games
                default:
                    Debug.Log($"Unrecognized GameMode: {gameMode}");
                    model = null;
                    break;
            }
            
            return model;
        }

        /// <summary>
        /// Wraps every recorded NBACK SCORE value in a FeedbackMemoryScore for the chart and takes
        /// the last one as the current score. For example, [1.5, 2.0, 2.5] gives a memoryScore of
        /// 2.5, and no records give 0. The fields difficulty and isHighScore keep their default
        /// values of 0 and false.
        /// </summary>
        private AssessmentFeedbackModel FillNBackModel()
        {
            var memScores = new List<FeedbackMemoryScore>();
            var values = RecollectDataManager.GetLevelValues(RecollectDataManager.Assessment.NBACK, RecollectDataManager.DataResultEntry.SCORE);
            var valuesList = values.ToList();

            foreach (var score in valuesList)
            {
                memScores.Add(new FeedbackMemoryScore(score));
            }

            var currMemoryScore = memScores.Count > 0 ? memScores[memScores.Count - 1].score : 0.0f;
            
            return new AssessmentFeedbackModel()
            {
                decorationVariant = AssessmentFeedbackModel.DecorationVariant.NBack,
                assessmentName = "NBack",
                itemsCollected = PlayerData.GetInt("NBackItemsCollected", 0),
                memoryScore = currMemoryScore,
                memoryScores = memScores
            };
        }

        /// <summary>
        /// Same pattern as FillNBackModel, using SPAN scores, the Span decoration and the
        /// SpanItemsCollected key.
        /// </summary>
        private AssessmentFeedbackModel FillSpanModel()
        {
            var memScores = new List<FeedbackMemoryScore>();
            var values = RecollectDataManager.GetLevelValues(RecollectDataManager.Assessment.SPAN, RecollectDataManager.DataResultEntry.SCORE);
            var valuesList = values.ToList();
            foreach (var score in valuesList)
            {
                memScores.Add(new FeedbackMemoryScore(score));
            }

            var currMemoryScore = memScores.Count > 0 ? memScores[memScores.Count - 1].score : 0.0f;
            
            return new AssessmentFeedbackModel()
            {
                decorationVariant = AssessmentFeedbackModel.DecorationVariant.Span,
                assessmentName = "Span",
                itemsCollected = PlayerData.GetInt("SpanItemsCollected", 0),
                memoryScore = currMemoryScore,
                memoryScores = memScores
            };
        }

        /// <summary>
        /// Same pattern for LAMEBACK scores, with the LameBack decoration, the display name NBack
        /// and the LameBackItemsCollected key.
        /// </summary>
        private AssessmentFeedbackModel FillLameBackModel()
        {
            var memScores = new List<FeedbackMemoryScore>();
            var values = RecollectDataManager.GetLevelValues(RecollectDataManager.Assessment.LAMEBACK, RecollectDataManager.DataResultEntry.SCORE);
            var valuesList = values.ToList();
            foreach (var score in valuesList)
            {
                memScores.Add(new FeedbackMemoryScore(score));
            }

            var currMemoryScore = memScores.Count > 0 ? memScores[memScores.Count - 1].score : 0.0f;
            
            return new AssessmentFeedbackModel()
            {
                decorationVariant = AssessmentFeedbackModel.DecorationVariant.LameBack,
                assessmentName = "NBack",
                itemsCollected = PlayerData.GetInt("LameBackItemsCollected", 0),
                memoryScore = currMemoryScore,
                memoryScores = memScores
            };
        }

        /// <summary>
        /// Same pattern for LAMESPAN scores, with the LameSpan decoration, the display name Span
        /// and the LameSpanItemsCollected key.
        /// </summary>
        private AssessmentFeedbackModel FillLameSpanModel()
        {
            var memScores = new List<FeedbackMemoryScore>();
            var values = RecollectDataManager.GetLevelValues(RecollectDataManager.Assessment.LAMESPAN, RecollectDataManager.DataResultEntry.SCORE);
            var valuesList = values.ToList();
            foreach (var score in valuesList)
            {
                memScores.Add(new FeedbackMemoryScore(score));
            }

            var currMemoryScore = memScores.Count > 0 ? memScores[memScores.Count - 1].score : 0.0f;
            
            return new AssessmentFeedbackModel()
            {
                decorationVariant = AssessmentFeedbackModel.DecorationVariant.LameSpan,
                assessmentName = "Span",
                itemsCollected = PlayerData.GetInt("LameSpanItemsCollected", 0),
                memoryScore = currMemoryScore,
                memoryScores = memScores
            };
        }
        
        /// <summary>
        /// Same pattern for NBACK_SKINNED scores, reusing the NBack decoration and display name
        /// with the NBackSkinnedItemsCollected key.
        /// </summary>
        private AssessmentFeedbackModel FillNBackSkinnedModel()
        {
            var memScores = new List<FeedbackMemoryScore>();
            var values = RecollectDataManager.GetLevelValues(RecollectDataManager.Assessment.NBACK_SKINNED, RecollectDataManager.DataResultEntry.SCORE);
            var valuesList = values.ToList();

            foreach (var score in valuesList)
            {
                memScores.Add(new FeedbackMemoryScore(score));
            }

            var currMemoryScore = memScores.Count > 0 ? memScores[memScores.Count - 1].score : 0.0f;
            
            return new AssessmentFeedbackModel()
            {
                decorationVariant = AssessmentFeedbackModel.DecorationVariant.NBack,
                assessmentName = "NBack",
                itemsCollected = PlayerData.GetInt("NBackSkinnedItemsCollected", 0),
                memoryScore = currMemoryScore,
                memoryScores = memScores
            };
        }

        /// <summary>
        /// Appends one entry to each highest-level list for the given assessment. For example, [3,
        /// 4, 6] adds 4 to previous and 6 to current. A single record of [5] adds 0 to previous and
        /// 5 to current. No records add 0 to both.
        /// </summary>
        private void AddPreviousAndCurrentHighestEntries(RecollectDataManager.Assessment gameMode)
        {
            var heights = RecollectDataManager.GetLevelValues(gameMode,
                RecollectDataManager.DataResultEntry.HIGHEST_LEVEL);
            
            
            // A second-to-last value exists only when there are at least two records; otherwise
            // the previous level counts as 0.
            previousTrainingHighestLevels.Add(heights.Length > 1 ? (heights[heights.Length - 2], gameMode) : (0f, gameMode));
            if (heights.Length == 0)
            {
                Debug.Log($"RM: Highest level data for {gameMode} came up empty!");
                // The current list still gets an entry, so its indexes stay aligned with the
                // previous list and with the trainings.
                currentTrainingHighestLevels.Add((0, gameMode)); // Special empty case
                return;
            }
            currentTrainingHighestLevels.Add((heights[heights.Length - 1], gameMode));
        }

        /// <summary>
        /// Computes the pay the participant had before this session: (level minus starting level)
        /// times DollarPerNLevel, plus BaseCashReward, capped at MaxCashReward. For example, level
        /// 6, starting level 2 and 0.5 per level give 2.0 before the base is added.
        /// </summary>
        private void UpdatePreviousRewardTotal()
        {
            
            // We are only working with one training
            if (previousTrainingHighestLevels.Count == 1)
            {
                var (level, gameMode) = previousTrainingHighestLevels[0];
                var startingLevel = GetStartingLevel(gameMode);
                previousRewardTotal = (level - startingLevel) * BaseSettingsMenu.GetSettingFloat("DollarPerNLevel");
            }
            
            // We are working with two trainings
            else if (previousTrainingHighestLevels.Count == 2)
            {
                // Calculate total for training 1
                var (level1, gameMode1) = previousTrainingHighestLevels[0];
                var startingLevel1 = GetStartingLevel(gameMode1); 
                
                // Calculate total for training 2
                var (level2, gameMode2) = previousTrainingHighestLevels[1];
                var startingLevel2 = GetStartingLevel(gameMode2); 
                
                // Pay them based on the lower total earned
                var trainingEarn1 = level1 - startingLevel1;
                var trainingEarn2 = level2 - startingLevel2;

                // Takes the smaller of the two earnings. For example, earnings of 4 and 2 give 2,
                // so the participant is paid on the weaker training.
                var minimumEarned = trainingEarn1 > trainingEarn2 ? trainingEarn2 : trainingEarn1;
                previousRewardTotal = minimumEarned * BaseSettingsMenu.GetSettingFloat("DollarPerNLevel");
            }
            
            // This should never happen - either they played one or two trainings
            else
            {
                // With zero or more than two entries, previousRewardTotal keeps its value from any
                // earlier call, and the base payment is still added below.
                Debug.Log("RM: Unexpected number of trainings. Cannot calculate previous reward total.");
            }
            
            // Add a baseline payment to the total
            previousRewardTotal += BaseSettingsMenu.GetSettingFloat("BaseCashReward");
            
            // Don't let them earn over the max
            float maxCashReward = BaseSettingsMenu.GetSettingFloat("MaxCashReward");
            // The cap is applied after the base is added, so the base counts toward the maximum.
            if (previousRewardTotal > maxCashReward)
            {
                previousRewardTotal = maxCashReward;
            }
        }
        
        /// <summary>
        /// Mirrors UpdatePreviousRewardTotal, but uses the latest highest levels. Because both use
        /// the same formula, base and cap, a higher current total means the participant has earned
        /// more this session.
        /// </summary>
        private void UpdateCurrentRewardTotal()
        {
            // We are only working with one training
            if (currentTrainingHighestLevels.Count == 1)
            {
                var (level, gameMode) = currentTrainingHighestLevels[0];
                var startingLevel = GetStartingLevel(gameMode);
                currentRewardTotal = (level - startingLevel) * BaseSettingsMenu.GetSettingFloat("DollarPerNLevel");
            }
            
            // We are working with two trainings
            else if (currentTrainingHighestLevels.Count == 2)
            {
                // Calculate total for training 1
                var (level1, gameMode1) = currentTrainingHighestLevels[0];
                var startingLevel1 = GetStartingLevel(gameMode1); 
                
                // Calculate total for training 2
                var (level2, gameMode2) = currentTrainingHighestLevels[1];
                var startingLevel2 = GetStartingLevel(gameMode2); 
                
                // Pay them based on the lower total earned
                var trainingEarn1 = level1 - startingLevel1;
                var trainingEarn2 = level2 - startingLevel2;

                var minimumEarned = trainingEarn1 > trainingEarn2 ? trainingEarn2 : trainingEarn1;
                currentRewardTotal = minimumEarned * BaseSettingsMenu.GetSettingFloat("DollarPerNLevel");
            }
            
            // This should never happen - either they played one or two trainings
            else
            {
                Debug.Log("RM: Unexpected number of trainings. Cannot calculate current reward total.");
            }
            
            // Add a baseline payment to the total
            currentRewardTotal += BaseSettingsMenu.GetSettingFloat("BaseCashReward");
            
            // Don't let them earn over the max
            float maxCashReward = BaseSettingsMenu.GetSettingFloat("MaxCashReward");
            if (currentRewardTotal > maxCashReward)
            {
                currentRewardTotal = maxCashReward;
            }
        }
        
        /// <summary>
        /// Returns the level that counts as zero earnings.
        /// </summary>
        private int GetStartingLevel(RecollectDataManager.Assessment gameMode)
        {
            switch (gameMode)
            {
                case RecollectDataManager.Assessment.NBACK:
                case RecollectDataManager.Assessment.LAMEBACK:
                case RecollectDataManager.Assessment.NBACK_SKINNED:
                    {
                        // For the NBack-family assessments, any positive SessionsAtOne setting
                        // lowers the starting level to 1. A value of 0 or less falls through to 2.
                        var sessionsAtOne = BaseSettingsMenu.GetSettingInt("SessionsAtOne");
                        if (sessionsAtOne > 0)
                        { return 1; }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // Every non-NBack assessment, and NBack when SessionsAtOne is not positive, starts at
            // level 2.
            return 2;
        }
        
        /// <summary>
        /// Dollar totals written by the two Update methods and read only in cash mode. They persist
        /// on the component between calls.
        /// </summary>
        private float previousRewardTotal;
        private float currentRewardTotal;

        /// <summary>
        /// Callback for feedback controller.
        /// </summary>
        void FeedbackDone(IActivityResult result)
        {
            // The as cast yields null when the result is not a FeedbackResult.
            FeedbackResult feedbackResult = result as FeedbackResult;
            Debug.Log(string.Format("[FeedbacksStandaloneDev] FeedbackDone - {0}\n", feedbackResult.selectedButton));
        }
    }
}
