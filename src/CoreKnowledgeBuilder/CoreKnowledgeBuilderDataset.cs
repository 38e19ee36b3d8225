using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The questions of one phase, asked in Rounds rounds of QuestionsPerRound questions, each
    /// question drawn at random from those left at the round's level (a question is asked once).
    /// After a round, LevelAfterRound moves the level by the round's share of right answers. Round
    /// and Trial (1-based) say where the last question drawn stands; NextTrial gives null after the
    /// last round or when the level has no question left.
    /// </summary>
    public class CoreKnowledgeBuilderDataset
    {
        private readonly Dictionary<int, List<CoreKnowledgeBuilderTrialRecord>> questions;
        private readonly ICoreKnowledgeBuilderDataAccessor data;
        private readonly double passThreshold;
        private readonly double failThreshold;
        private int correctInRound;

        public int Rounds { get; }
        public int QuestionsPerRound { get; }
        public int Round { get; private set; } = 1;
        public int Trial { get; private set; }
        public int Level { get; private set; }

        /// <summary>
        /// The level and the whole percentage of right answers of the round before the current one.
        /// </summary>
        public int PreviousLevel { get; private set; }
        public int PreviousPercentCorrect { get; private set; }

        public CoreKnowledgeBuilderDataset(ICoreKnowledgeBuilderDataAccessor data, int rounds, int questionsPerRound, int startingLevel, double passThreshold, double failThreshold)
        {
            this.data = data;
            questions = data.questions.ToDictionary(level => level.Key, level => level.Value.ToList());
            Rounds = rounds;
            QuestionsPerRound = questionsPerRound;
            Level = PreviousLevel = startingLevel;
            this.passThreshold = passThreshold;
            this.failThreshold = failThreshold;
        }

        /// <summary>
        /// At or above the pass threshold the level goes up one, below the fail threshold down one,
        /// else it stays; it keeps within the levels the questions have.
        /// </summary>
        public int LevelAfterRound(int level, double fractionCorrect)
        {
            int next = fractionCorrect >= passThreshold ? level + 1 : fractionCorrect < failThreshold ? level - 1 : level;
            return questions.ContainsKey(next) ? next : level;
        }

        /// <summary>
        /// Counts the previous answer (none before the first question), ends the round when it is
        /// full, and draws the next question.
        /// </summary>
        public CoreKnowledgeBuilderDatasetItem NextTrial(bool previousTrialCorrect, int trialIndex)
        {
            if (Trial > 0)
            {
                correctInRound += previousTrialCorrect ? 1 : 0;
            }
            if (Trial == QuestionsPerRound)
            {
                PreviousLevel = Level;
                PreviousPercentCorrect = Mathf.RoundToInt(100f * correctInRound / QuestionsPerRound);
                Level = LevelAfterRound(Level, (double)correctInRound / QuestionsPerRound);
                Round++;
                Trial = 0;
                correctInRound = 0;
            }
            if (Round > Rounds || !questions.TryGetValue(Level, out List<CoreKnowledgeBuilderTrialRecord> left) || left.Count == 0)
            {
                return null;
            }
            CoreKnowledgeBuilderTrialRecord record = left[Random.Range(0, left.Count)];
            left.Remove(record);
            Trial++;
            return new CoreKnowledgeBuilderDatasetItem
            {
                testField = Level.ToString(),
                promptTopic = record.prompt.promptTopicText,
                promptText = record.prompt.promptText,
                image = record.prompt.imageName != null && data.DownloadedImages.TryGetValue(record.prompt.imageName, out Texture2D image) ? image : null,
                topicID = record.prompt.topicID,
                responseChoices = record.choices,
                correctChoice = record.correctChoice,
                questionInfo = record.info,
                questionIndex = record.questionIndex,
                difficulty = Level
            };
        }
    }
}
