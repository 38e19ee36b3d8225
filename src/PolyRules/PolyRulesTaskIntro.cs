using System;
using TaskPattern;

namespace PolyRules
{
    /// <summary>
    /// The intro before the trials: the intro view with the dataset's two texts, until its start
    /// button is pressed.
    /// </summary>
    public class PolyRulesTaskIntro : ITaskActivity
    {
        private readonly PolyRulesTaskIntroView view = new PolyRulesTaskIntroView();

        public PolyRulesTaskIntro(PolyRulesTaskIntroViewElements elements, PolyRulesTaskIntroViewConfig config)
        {
            view.SetElements(elements);
            view.SetConfig(config);
        }

        public void Run(Action done)
        {
            view.ViewEventHandler = _ =>
            {
                view.ViewEventHandler = null;
                view.Dismiss(__ => done());
            };
            view.Present(null);
        }
    }
}
