using Cysharp.Threading.Tasks;

namespace CoreTP
{
    /// <summary>
    /// A view of one intro or outro activity: configured and given its elements, then presented,
    /// transitioned in and out, and dismissed.
    /// </summary>
    public interface ICoreTroActivityView
    {
        ICoreTroActivityView SetConfig(ICoreTroActivityViewConfig activityViewConfig);

        ICoreTroActivityView SetElements(ICoreTroActivityViewElements activityViewElements);

        void Present();

        void Dismiss();

        UniTask<bool> TransIn(ICoreTroTransitionProperties transitionProperties);

        UniTask<bool> TransOut(ICoreTroTransitionProperties transitionProperties);
    }
}
