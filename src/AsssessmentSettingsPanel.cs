/*
 * Sub-frame exposing a widget area that other code fills; focus changes do nothing here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Stimuli;

public class AsssessmentSettingsPanel : SubFrame
{
    [SerializeField]
    Transform widgetArea;
    public Transform WidgetArea => widgetArea;

    public override void FocusAcquired()
    {

    }

    public override void FocusLost()
    {

    }
}
