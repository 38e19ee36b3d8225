/*
 * Unity component exposing one AssessmentTimer for a task's info view.
 */
using UnityEngine;

public class SimpleStimulusResponseTaskInfoViewElements : MonoBehaviour
{
    public AssessmentTimer taskTimer;
}
