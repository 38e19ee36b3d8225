/*
 * Keypad response settings; itemConfig is handed to the button presenter on each PreparePresent.
 */
using TaskPattern;

using System;
using UnityEngine;


namespace EFMatFluency
{
    [Serializable]
    public class EFMatFluencyResponseViewConfig : ITaskViewConfig
    {
        public EFMatFluencyTimingConfig timingConfig;
        public EFMatFluencyItemConfig itemConfig;
    }
}
