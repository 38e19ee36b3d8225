/*
 * Stands for choosing the built-in Corsi block sequences, whose sequence list always counts as
 * valid.
 */
using BGC.Parameters;

namespace Stimuli
{
	[PropertyChoiceTitle("Default Sequences", "DefaultSequences")]
	public class CorsiBlocksDefaultSequences : CommonPropertyGroup, ICorsiBlocksSequence
	{
		public bool IsValidSequenceList()
		{
			return true;
		}
	}
}
