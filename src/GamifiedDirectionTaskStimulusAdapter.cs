/*
 * Before each stimulus is presented, shows or hides the parameter panel according to the
 * assessment's display-parameters testing flag.
 */
using DirectionTask;
using TaskPattern;
using UnityEngine;
using Debug = UnityEngine.Debug;
using TaskPattern.Algorithm.AdaptiveScan;
using System;
using System.Threading.Tasks;


using System.Collections.Concurrent;


using Stimuli;
using Task = System.Threading.Tasks.Task;




using TMPro;

public class GamifiedDirectionTaskStimulusAdapter : TaskStimulusViewAdapter
{
    /// <summary>
    /// Both accessors cast with as, so they are null when the base holds other view types.
    /// </summary>
    private DirectionTaskStimulusViewElements _elements => Elements as DirectionTaskStimulusViewElements;
    private DirectionTaskStimulusViewConfig _config => Config as DirectionTaskStimulusViewConfig;

    protected override void PreparePresent()
    {
        ShowParameterPanel();
    }

    protected virtual void ShowParameterPanel()
    {
        var isParameterTracking = _config.AssessmentInfo.TestingFeatures.GetDisplayParameters();
        _elements.ParameterPanelViewElements.gameObject.SetActive(isParameterTracking);
        if (isParameterTracking)
        {
            _elements.ParameterPanelViewElements.ParameterText.text = _config.AssessmentInfo.GetControlledParameterDisplay();
        }
        else
        {
            // Text is cleared when the panel is hidden, so an old parameter readout is not kept.
            _elements.ParameterPanelViewElements.ParameterText.text = "";
        }
    }
}
