using System.Collections.Generic;
using System.Linq;
using EFMat;
using TaskPattern;

namespace EFMatCancellation
{
    /// <summary>
    /// Builds one cancellation phase: a block (dogs, cats, mixed or letters) in its practice,
    /// remedial or assessment role, with its rows. Fixed sequences give the rows of the phase's
    /// text; custom sequences draw each row's number of targets, colour foils and hard foils from
    /// the phase's amounts ("a, b, c": by the distribution's percentages when the distribution is
    /// random, else in turn), with plain distractors up to 8 cells, in shuffled order; the legacy
    /// sequences are 2 of each. Generated phases hold the practice, single or mixed block amount of
    /// rows. Cell values: 1 target, 2 colour foil, 3 hard foil, any other a distractor.
    /// </summary>
    public class EFMatCancellationTaskBuilder : EFMatTaskBuilder
    {
        public enum Block { Dogs, Cats, Mixed, Letters }

        public enum Phase { Practice, Remedial, Assessment }

        public Block block;
        public Phase phase;

        private EFMatCancellationTaskConfig Config => (EFMatCancellationTaskConfig)TaskConfig;
        private EFMatCancellationTaskControllerViewElements Elements => (EFMatCancellationTaskControllerViewElements)ViewElements;

        protected override GeneralTaskBuilder BaseBuilder()
        {
            return base.BaseBuilder().SetAlgorithm(UseInfiniteSequenceAlgorithm());
        }

        protected override GeneralTask UseTask()
        {
            EFMatCancellationTask task = phase == Phase.Remedial ? new EFMatCancellationRemedialTask() : new EFMatCancellationTask();
            task.block = block.ToString();
            task.isPractice = phase != Phase.Assessment;
            return task;
        }

        protected override CoreSequence.GeneralTrialSequenceController UseTrialSequenceController() => new EFMatCancellationTrialSequenceController();
        protected override GeneralTaskView UseStimulusView() => _rowView;
        protected override ITaskViewElements UseStimulusViewElements() => Elements;
        protected override GeneralTaskResponseView UseResponseView() => _rowView;
        protected override ITaskViewElements UseResponseViewElements() => Elements;
        protected override GeneralTaskTrialLogger UseTrialLogger() => new EFMatCancellationTrialLogger();
        protected override GeneralTaskSummaryLogger UseSummaryLogger() => new EFMatCancellationSummaryLogger();
        protected override GeneralTaskAccumulator UseAccumulator() => new EFMatCancellationAccumulator();
        protected override ITaskItemConfigurator UseItemConfigurator() => new EFMatCancellationItemConfigurator { rows = Rows(), pictures = Pictures() };

        private readonly EFMatCancellationRowView _rowView = new EFMatCancellationRowView();

        /// <summary>
        /// The pictures of the cell values 0 (distractor) to 3 per target kind, named by the set;
        /// the mixed block's targets are dogs and cats in turn.
        /// </summary>
        private List<string[]> Pictures()
        {
            string set = Config.stimSetType.ToString();
            IEnumerable<string> kinds = block == Block.Mixed ? new[] { "dog", "cat" } : new[] { block == Block.Letters ? "letter" : block == Block.Dogs ? "dog" : "cat" };
            return kinds.Select(kind => new[] { $"{set}/distractor", $"{set}/{kind}", $"{set}/{kind}-colour-foil", $"{set}/{kind}-hard-foil" }).ToList();
        }

        private List<List<int>> Rows()
        {
            switch (Config.Algorithm)
            {
                case EFMatCancellationFixedSequences fixedSequences:
                    return FixedText(fixedSequences).Split(' ').Where(row => row.Length > 0)
                        .Select(row => row.Split(',').Select(int.Parse).ToList()).ToList();
                case EFMatCancellationCustomSequences custom:
                    string[] amounts = phase != Phase.Assessment
                        ? new[] { custom.PracticeTargetAmount, custom.PracticeColorFoilAmount, custom.PracticeHardFoilAmount }
                        : block == Block.Mixed
                            ? new[] { custom.MixedTargetAmount, custom.MixedColorFoilAmount, custom.MixedHardFoilAmount }
                            : new[] { custom.SingleTargetAmount, custom.SingleColorFoilAmount, custom.SingleHardFoilAmount };
                    string[] distributions = { custom.TargetDistribution, custom.ColorFoilDistribution, custom.HardFoilDistribution };
                    return GeneratedRows(amounts.Select(Numbers).ToList(), distributions.Select(Numbers).ToList());
                default:
                    var two = new List<int> { 2, 2, 2 };
                    return GeneratedRows(new List<List<int>> { two, two, two }, new List<List<int>> { new List<int> { 34, 33, 33 }, new List<int> { 34, 33, 33 }, new List<int> { 34, 33, 33 } });
            }
        }

        private string FixedText(EFMatCancellationFixedSequences s)
        {
            bool cats = block == Block.Cats;
            switch (phase)
            {
                case Phase.Practice: return block == Block.Mixed ? s.TrialSequencesPractice : cats ? s.TrialSequencesPracticeCats : s.TrialSequencesPracticeDogs;
                case Phase.Remedial: return block == Block.Mixed ? s.TrialSequencesRemedial : cats ? s.TrialSequencesRemedialCats : s.TrialSequencesRemedialDogs;
                default: return block == Block.Mixed ? s.TrialSequencesMixed : cats ? s.TrialSequencesSingleCats : s.TrialSequencesSingleDogs;
            }
        }

        private static List<int> Numbers(string text) => text.Split(',').Select(n => int.Parse(n.Trim())).ToList();

        private List<List<int>> GeneratedRows(List<List<int>> amounts, List<List<int>> distributions)
        {
            int count = phase != Phase.Assessment ? Config.PracticeBlockAmount : block == Block.Mixed ? Config.MixedBlockAmount : Config.SingleBlockAmount;
            var rows = new List<List<int>>();
            for (int r = 0; r < count; r++)
            {
                var cells = new List<int>();
                for (int value = 1; value <= 3; value++)
                {
                    int group = Config.UsingRandomDistribution ? Draw(distributions[value - 1]) : r % 3;
                    cells.AddRange(Enumerable.Repeat(value, amounts[value - 1][group]));
                }
                cells = cells.Take(8).Concat(Enumerable.Repeat(0, System.Math.Max(0, 8 - cells.Count))).ToList();
                rows.Add(cells.OrderBy(_ => UnityEngine.Random.value).ToList());
            }
            return rows;
        }

        private static int Draw(List<int> percentages)
        {
            float pick = UnityEngine.Random.value * 100f;
            for (int i = 0; i < percentages.Count; i++)
            {
                pick -= percentages[i];
                if (pick < 0)
                {
                    return i;
                }
            }
            return percentages.Count - 1;
        }
    }
}
