/*
 * Scores a trial correct when its correctColor matches the selected response's color string,
 * ignoring case.
 */
using UnityEngine;
using TaskPattern;
using NewDmccStroop;


namespace DmccStroop {
	public class DmccStroopTrialEvaluator : TaskPattern.ITrialEvaluator {
		public bool Evaluate(DmccStroopDatasetItem trialConfig, DmccStroopResponseView respView, int selectedValue) {
			return trialConfig.correctColor.ToLower() == respView.GetResponseColorString(selectedValue).ToLower();
		}
	}
}
