/*
 * Match-to-sample trial type; it adds nothing to GeneralTaskTrial.
 */
using TaskPattern;

using UnityEngine;
using CoreTP;
using NewMuri;
namespace MatchToSample
{
    public class MatchToSampleTaskTrial : GeneralTaskTrial
    {
    }
}
