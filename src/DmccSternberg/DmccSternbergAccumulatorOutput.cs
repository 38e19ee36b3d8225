/*
 * Counters filled by DmccSternbergAccumulator and written out by DmccSternbergSummaryLogger;
 * totalTrials equals correct plus incorrect plus no-response.
 */
using EFMat;
using TaskPattern;
using UnityEngine;

namespace DmccSternberg
{
	public class DmccSternbergAccumulatorOutput : EFMatAccumulatorOutput
	{
		public int	totalCorrect;
		public int	totalIncorrect;
		public int totalNoResponse;
		public int	totalTrials;
		public double minValueLog;
		public double maxValueLog;
		public double valueRange;
		public double averageAbsoluteError;
		public double averageDifference;
	}
}
