using System;

namespace EFMat
{
    /// <summary>
    /// A mock-trial tutorial: Begin creates its view around the mock trial (CreateView), gives it
    /// its settings (SetViewConfig), presents it, and calls done once the view is done and
    /// dismissed.
    /// </summary>
    public class MockTrialActivity
    {
        protected MockTrialActivityView View { get; set; }
        protected MockTrialActivityConfig _config;

        public void Begin(MockTrialActivityConfig config, Action done)
        {
            _config = config;
            CreateView();
            View.SetElements(config.viewElements);
            SetViewConfig();
            View.Done = () => View.Dismiss(_ => done?.Invoke());
            View.Present(null);
        }

        protected virtual void CreateView()
        {
            View ??= new MockTrialActivityView().SetMockTrialView(MockTrialView());
        }

        protected virtual void SetViewConfig()
        {
            View.SetConfig(new MockTrialActivityViewConfig
            {
                autoContinueAfterSequences = true,
                infoViewConfig = _config.infoViewConfig
            });
        }

        protected EFMatMockTrialView MockTrialView()
        {
            return _config.mockTrialProvider?.MockTrialView();
        }
    }
}
