/*
 * Result type for this task; the isCorrect and timedOut fields that the task sets come from the
 * base type.
 */
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
    public class MuriHubTaskTrialResult: GeneralTaskTrialResult
    {
    }
}
