/*
 * Holds the fixed cancellation rows as raw texts, one per round. Practice and remedial rounds also
 * have a dogs text and a cats text. Each property is tied by its id to the StringFieldDisplay
 * attribute that gives its title and default.
 */
using BGC.Parameters;
using SequenceGeneratorAlgorithm;

namespace EFMatCancellation
{
    /// <summary>
    /// Fixed cancellation rows per round: each text holds rows separated by single spaces, each
    /// row comma-separated cell values (at most 8).
    /// </summary>
    [PropertyChoiceTitle("Fixed Sequences", "EFMatCancellationFixedSequences")]
    [StringFieldDisplay("TrialSequencesPractice", "Practice", "1,2,3")]
    [StringFieldDisplay("TrialSequencesPracticeDogs", "Practice Dogs", "1,2,3")]
    [StringFieldDisplay("TrialSequencesPracticeCats", "Practice Cats", "1,2,3")]
    [StringFieldDisplay("TrialSequencesRemedial", "Remedial", "1,2,3")]
    [StringFieldDisplay("TrialSequencesRemedialDogs", "Remedial Dogs", "1,2,3")]
    [StringFieldDisplay("TrialSequencesRemedialCats", "Remedial Cats", "1,2,3")]
    [StringFieldDisplay("TrialSequencesSingleDogs", "Single Dogs", "1,2,3")]
    [StringFieldDisplay("TrialSequencesSingleCats", "Single Cats", "1,2,3")]
    [StringFieldDisplay("TrialSequencesMixed", "Mixed", "1,2,3")]
    public class EFMatCancellationFixedSequences : CommonPropertyGroup, ISequenceGeneratorAlgorithm
    {
        /// <summary>
        /// The default "1,2,3" is one row of three cells. Under the space-separated format, "1,2 3"
        /// would be two rows, one of two cells and one of a single cell.
        /// </summary>
        [DisplayInputField("TrialSequencesPractice")] public string TrialSequencesPractice { get; set; }
        [DisplayInputField("TrialSequencesPracticeDogs")] public string TrialSequencesPracticeDogs { get; set; }
        [DisplayInputField("TrialSequencesPracticeCats")] public string TrialSequencesPracticeCats { get; set; }
        [DisplayInputField("TrialSequencesRemedial")] public string TrialSequencesRemedial { get; set; }
        [DisplayInputField("TrialSequencesRemedialDogs")] public string TrialSequencesRemedialDogs { get; set; }
        [DisplayInputField("TrialSequencesRemedialCats")] public string TrialSequencesRemedialCats { get; set; }
        /// <summary>
        /// The single round has only a dogs text and a cats text, and the mixed round has a single
        /// text with no split between the animals.
        /// </summary>
        [DisplayInputField("TrialSequencesSingleDogs")] public string TrialSequencesSingleDogs { get; set; }
        [DisplayInputField("TrialSequencesSingleCats")] public string TrialSequencesSingleCats { get; set; }
        [DisplayInputField("TrialSequencesMixed")] public string TrialSequencesMixed { get; set; }
    }
}
