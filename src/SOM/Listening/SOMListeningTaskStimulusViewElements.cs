/*
 * Empty view-elements component that declares no members of its own.
 */
using SOM.Core;
using TaskPattern;
using UnityEngine;

namespace SOM.Listening
{
    public class SOMListeningTaskStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
    }
}
