/*
 * Scores a response as correct when the selected button index equals the trial's correct index.
 */
namespace DmccSternberg
{
	public class DmccSternbergTrialEvaluator : TaskPattern.ITrialEvaluator
	{
		public bool Evaluate(DmccSternbergDatasetItem trialConfig, int selectedIndex)
		{
			return selectedIndex == trialConfig.correct ? true : false;
		}
	}
}
