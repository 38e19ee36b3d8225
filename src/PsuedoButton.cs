using UnityEngine;
using static Theme.IntervalTasks;

/// <summary>
/// Base of an interval task's response button skins: the skin shows the button's state, and a
/// feedback state lasts remainingFeedbackTime seconds. The interval tasks that set the states are
/// not in this fragment.
/// </summary>
public abstract class PsuedoButton : MonoBehaviour
{
    protected IntervalButtonState eState;
    protected float remainingFeedbackTime;

    protected abstract void SetState(IntervalButtonState newState);
}
