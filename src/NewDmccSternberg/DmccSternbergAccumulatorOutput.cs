/*
 * Holds the counters and statistics that the accumulator fills for each trial and the summary
 * logger reads at the end.
 */
using TaskPattern;
using EFMat;

namespace NewDmccSternberg {
	public class DmccSternbergAccumulatorOutput : EFMatAccumulatorOutput 
	{
		//basic task summary info
		public int totalCorrect;
		public int totalIncorrect;
		public int totalNoResponse;
		/// <summary>
		/// Each trial the accumulator counts adds to exactly one of the three counters above, so
		/// this equals their sum.
		/// </summary>
		public int totalTrials;

		//any additional summary statistics
		public double minValueLog;
		public double maxValueLog;
		public double valueRange;

		public double averageAbsoluteError;
		public double averageDifference;
	}
}
