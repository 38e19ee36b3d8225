namespace EFMat
{
    /// <summary>
    /// Supplies a task's mock-trial tutorial activity (made by CreateActivity).
    /// </summary>
    public class MockTrialActivityProvider
    {
        protected MockTrialActivity Activity { get; set; }

        protected virtual void CreateActivity()
        {
        }

        public MockTrialActivity GetActivity()
        {
            CreateActivity();
            return Activity ??= new MockTrialActivity();
        }
    }
}
