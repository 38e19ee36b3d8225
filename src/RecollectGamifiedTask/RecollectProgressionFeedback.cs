using System;
using TaskPattern;

namespace RecollectGamifiedTask
{
    /// <summary>
    /// Hands a Recollect game stage's output to the progression that runs it, as the other
    /// progression games do: posted on "stageDoneShowFeedback" to the notification center of the
    /// stage's context, going on once the feedback is done. Without a progression (no notification
    /// center), with the screen off or with no output it goes on at once.
    /// </summary>
    public static class RecollectProgressionFeedback
    {
        public static void Show(bool useScreen, Type stageInfoType, ITaskOutput output, Action done)
        {
            if (!useScreen || output == null || !GlobalServiceProvider.TryGetResourceFromContext<SOM.Core.NotificationCenter>(GlobalServiceProvider.GetContextId(stageInfoType), "notificationCenter", out var center))
            {
                done();
                return;
            }
            bool finished = false;
            void Finish()
            {
                if (!finished)
                {
                    finished = true;
                    done();
                }
            }
            center.AddOneTimeListener("feedbackDone", _ => Finish());
            center.PostNotification("stageDoneShowFeedback", output, _ => Finish());
        }
    }
}
