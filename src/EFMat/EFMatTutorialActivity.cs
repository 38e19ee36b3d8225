using System;
using TaskPattern;

namespace EFMat
{
    /// <summary>
    /// An animated (old-style) tutorial: Begin creates its view (CreateTutorialView) on the given
    /// elements, presents it and plays it (PlayTutorial); done is called when the view has played.
    /// </summary>
    public class EFMatTutorialActivity
    {
        protected EFMatTutorialView _tutorialView;

        public void Begin(ITaskViewElements elements, Action done)
        {
            _tutorialView = CreateTutorialView() ?? new EFMatTutorialView();
            _tutorialView.SetElements(elements);
            _tutorialView.PlayDone = () => _tutorialView.Dismiss(_ => done?.Invoke());
            _tutorialView.Present(_ => PlayTutorial());
        }

        protected virtual void PlayTutorial()
        {
            _tutorialView.Play();
        }

        protected virtual EFMatTutorialView CreateTutorialView()
        {
            return null;
        }
    }
}
