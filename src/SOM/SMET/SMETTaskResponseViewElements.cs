/*
 * An empty subclass that gives the response view elements a task-specific type.
 */
namespace SOM.SMET
{
    public class SMETTaskResponseViewElements : TaskPattern.GeneralTaskResponseViewElements
    {
    }
}
