using TaskPattern;
using UnityEngine;

/// <summary>
/// Base of the scene components holding a task's view references; a task mode panel hands its one
/// to the bootstrapper, which casts it to its task's own subclass. Task builders take it as the
/// task's view elements.
/// </summary>
public class GeneralTaskControllerViewElements : MonoBehaviour, ITaskViewElements
{
}
