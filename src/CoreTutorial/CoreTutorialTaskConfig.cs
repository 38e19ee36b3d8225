/*
 * Holds only the TutorialID enum, whose members take implicit integer values in declaration order.
 */
namespace CoreTutorial
{
    /// <summary>
    /// Settings of the core tutorial task, whose engine is not in this fragment; it names the
    /// tutorials a Core Tutorial stage may pick.
    /// </summary>
    public class CoreTutorialTaskConfig
    {
        /// <summary>
        /// No member has an explicit value, so inserting or reordering one shifts the number of
        /// every later member, and a stored integer would then name a different tutorial.
        /// </summary>
        public enum TutorialID
        {
            /// <summary>
            /// Value 0, so an unset TutorialID field holds None.
            /// </summary>
            None,
            CancellationDog,
            CancellationCat,
            CancellationLetter,
            CancellationMixed,
            CorsiSwipe,
            CorsiTap,
            CorsiPracticeSimple,
            Flanker,
            GoNoGoNonGamifiedSpatial,
            GoNoGoNonGamifiedSpatialADHD,
            GoNoGoNonGamifiedNonspatial,
            GoNoGoRT,
            KnowledgeBuilder,
            /// <summary>
            /// Counting from None as 0, this is 14; adding a member above it would make it 15.
            /// </summary>
            LetterNumberSpan,
            LetterNumberSpanADHD,
            MathFluency,
            MentalRotation,
            Millhill,
            MOT,
            NBackN1,
            NBackN2,
            NBackN3,
            NBackCircleN1,
            NBackCircleN2,
            NBackCircleN3,
            PaperFolding,
            PasatPlus,
            RApm,
            ReadingSpeed,
            RuleSwitchColor,
            RuleSwitchShape,
            RuleSwitchLetter,
            RuleSwitchNumber,
            RuleSwitchColorShapeMixed,
            RuleSwitchLetterNumberMixed,
            Shipley,
            Ucmrt,
            UfovFace,
            UfovMixed,
            UfovStar,
            UfovDistractor,
            /// <summary>
            /// The last member, with value 42; appending after it leaves every earlier value
            /// unchanged.
            /// </summary>
            VerbalKnowledge
        }
    }
}
