using System;
using System.Collections;
using UnityEngine;

namespace BGC.UI.Panels;

/// <summary>
/// Runs a panel's slide over game time, one step a frame on the panel itself, then reports the end.
/// A new slide replaces a running one.
/// </summary>
public class LerpHandler
{
    private readonly ModePanel panel;
    private Coroutine running;

    public LerpHandler(ModePanel panel)
    {
        this.panel = panel;
    }

    /// <summary>
    /// Starts the slide: onStart gets the panel at once, the translator moves it from t = 0 to 1
    /// over duration seconds, and onDone gets it when the slide has ended. An inactive panel is put
    /// at the end at once.
    /// </summary>
    public void Activate(float duration, ModePanelTranslator translator, Action<ModePanel> onStart, Action<ModePanel> onDone)
    {
        if (running != null)
        {
            panel.StopCoroutine(running);
            running = null;
        }
        translator.Panel = panel;
        onStart?.Invoke(panel);
        if (panel.isActiveAndEnabled)
        {
            running = panel.StartCoroutine(Run(duration, translator, onDone));
        }
        else
        {
            translator.CallAction(1f);
            onDone?.Invoke(panel);
        }
    }

    private IEnumerator Run(float duration, ModePanelTranslator translator, Action<ModePanel> onDone)
    {
        float start = Time.time;
        float t = 0f;
        while (t < 1f)
        {
            yield return null;
            t = duration > 0f ? Mathf.Clamp01((Time.time - start) / duration) : 1f;
            translator.CallAction(t);
        }
        running = null;
        onDone?.Invoke(panel);
    }
}
