namespace EFMat
{
    /// <summary>
    /// Supplies a tutorial's mock trial view (made by CreateView) on the scene's elements and
    /// config.
    /// </summary>
    public class MockTrialProvider
    {
        public EFMatMockTrialViewElements Elements { get; set; }
        public EFMatMockTrialViewConfig Config { get; set; }

        protected EFMatMockTrialView View { get; set; }

        protected virtual void CreateView()
        {
        }

        public EFMatMockTrialView MockTrialView()
        {
            CreateView();
            View?.SetElements(Elements);
            View?.SetConfig(Config);
            return View;
        }
    }
}
