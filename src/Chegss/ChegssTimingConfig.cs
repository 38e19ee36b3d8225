/*
 * Timing values for the trial sequences. The controllers pass the ITI and stimulus delay to
 * second-based waits and turn the response timeout into milliseconds.
 */
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace Chegss
{
    public class ChegssTimingConfig : GeneralTaskTimingConfig
    {
        public float stimDelayDuration;
        public float delayDuration;
        public float itiDuration = 1f;
        public float responseTimeOutTime = 8f;
        public float feedbackDuration = 0.5f;
    }
}
