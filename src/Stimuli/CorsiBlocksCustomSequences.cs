/*
 * Holds the custom Corsi block sequence list typed as multi-line text, and answers two questions
 * about it through TryTurnStringIntoSequences: whether the text parses, and what sequences it
 * yields.
 */
using System.Collections.Generic;
using System;
 using BGC.Parameters;
using Random = UnityEngine.Random;

namespace Stimuli
{
	[PropertyChoiceTitle("Custom Sequences", "CustomSequences")]
    [MultiLineStringFieldDisplay("CustomSequencesString", "Custom Sequences List", "12\n123\n1234\n12ABC")]
	public partial class CorsiBlocksCustomSequences : CommonPropertyGroup, ICorsiBlocksSequence
	{
        [DisplayInputField("CustomSequencesString")]
        public string CustomSequencesString { get; set; }

        public bool IsValidSequenceList()
        {
	        return TryTurnStringIntoSequences(out _);
        }
        
        public List<string> GetCustomSequencesList()
        {
	        // Text that fails to parse gives an empty list instead of an error, so use
	        // IsValidSequenceList to tell a failed parse apart from an empty result.
	        if (!TryTurnStringIntoSequences(out var result))
	        {
		        return new List<string>();
	        }

	        return result;
        }
	}
}
