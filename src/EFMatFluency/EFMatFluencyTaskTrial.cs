using CoreSequence;
using TaskPattern;
using EFMatCongruency;


namespace EFMatFluency
{
    /// <summary>
    /// Trial component for the Equation Fluency Task.
    /// </summary>
    public class EFMatFluencyTaskTrial : GeneralTaskTrial
	{
    }
}
