/*
 * Fills a dropdown with a stimulus collection's titles, sends each selection to a render callback
 * supplied by the caller, and draws the first stimulus right away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Stimuli;
using System.Linq;

public class AsssessmentStimuliSettingsPanel : AsssessmentSettingsPanel
{
    [SerializeField]
    Dropdown stimuliDropdown;

    public void PrepareDisplay(StimulusCollection stimCollection, UnityAction<int> renderCallback)
    {
        stimuliDropdown.ClearOptions();
        stimuliDropdown.AddOptions(stimCollection.Stimuli.Select(x => x.ItemTitle).ToList());
        // ClearOptions has already set the value to 0 without notifying, so this fires no
        // listener from an earlier collection.
        stimuliDropdown.value = 0;
        stimuliDropdown.RefreshShownValue();
        // An empty collection disables the dropdown and shows a None placeholder. Returning before
        // the listener swap means no callback runs.
        if (stimCollection.Stimuli.Count == 0)
        {
            stimuliDropdown.enabled = false;
            stimuliDropdown.AddOptions(new List<string>() { "None" });
            return;
        }

        stimuliDropdown.enabled = true;
        // Clearing old listeners leaves only this collection's callback. Index 0 is rendered
        // directly because setting the value raised no event.
        stimuliDropdown.onValueChanged.RemoveAllListeners();
        stimuliDropdown.onValueChanged.AddListener(renderCallback);
        renderCallback(0);
    }

    public override void FocusAcquired()
    {

    }
    public override void FocusLost()
    {

    }
}
