/*
 * Scores a trial as correct when correctColor equals the response view's colour string for the
 * selected value, ignoring case; for example, "Red" against "red" passes.
 */
namespace NewDmccStroop
{
    using TaskPattern;

    public class DmccStroopTrialEvaluator : ITrialEvaluator
    {
        public bool Evaluate(DmccStroopDatasetItem trialConfig, DmccStroopResponseView respView, int selectedValue)
        {
            return trialConfig.correctColor.ToLower() == respView.GetResponseColorString(selectedValue).ToLower();
        }
    }
}
