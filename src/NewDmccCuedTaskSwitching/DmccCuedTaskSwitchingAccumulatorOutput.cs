/*
 * Holds the running trial counts that the accumulator increments and the summary logger writes as
 * TotalTrials, NumCorrect, NumIncorrect and NoResponse.
 */
using EFMat;

namespace NewDmccCuedTaskSwitching
{
  public class DmccCuedTaskSwitchingAccumulatorOutput : EFMatAccumulatorOutput
  {
    public int totalCorrect;
    public int totalIncorrect;
    public int totalNoResponse;
    public int totalTrials;
    public double minValueLog;
    public double maxValueLog;
    public double valueRange;
    public double averageAbsoluteError;
    public double averageDifference;
  }
}
