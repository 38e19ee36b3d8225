using BGC.Parameters.Algorithms;

namespace Stimuli
{
    /// <summary>
    /// The settings of a dial assessment, whose algorithm collects responses; its engine is not in this fragment.
    /// </summary>
    public interface IDialTaskParameters
    {
        IResponseCollectionAlgorithm GetAlgorithm();
    }
}
