
/*
 * Holds intro settings; defaults are no user wait, a 3.0 auto-continue duration and the cancel
 * flag true.
 */
namespace CoreTP
{
    public class CoreTaskIntroConfig : ICoreTroActivityConfig
    {
        public bool WaitForUser { get; set; }
        public float AutoContinueDuration { get; set; } = 3.0f;
        public bool AutoContinueCancelsWaitForUser { get; set; } = true;
    }
}
