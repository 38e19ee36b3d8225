/*
 * Waits a given number of seconds on Unity's update loop and lets the caller stop the wait early
 * through Cancel.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;

namespace CoreTP
{
    public class CoreTimer
    {

        protected CancellationTokenSource _timeout;
        protected CancellationToken _cancellationToken;

        /// <summary>
        /// Each call replaces _timeout, so Cancel only reaches the latest wait. The result is false
        /// whether the delay ran out or was cancelled.
        /// </summary>
        public async UniTask<bool> StartDelay(float delayInSeconds)
        {
            _timeout = new CancellationTokenSource();
            _cancellationToken = _timeout.Token;

            await WaitForAutoAdvance(delayInSeconds, _timeout.Token);
            return false;
        }

        private async UniTask WaitForAutoAdvance(float delayInSeconds, CancellationToken cancellationToken)
        {
            try
            {
                // Uses scaled game time, so a 2.0-second delay at Time.timeScale 0.5 takes about 4
                // real seconds. Cancellation and any other exception end the wait quietly.
                await UniTask.Delay(TimeSpan.FromSeconds(delayInSeconds), false, PlayerLoopTiming.Update, cancellationToken);
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
            {
            }
            catch (Exception)
            {
            }
        }

        // prevents timer from executing the next thing
        public void Cancel()
        {
            // Does nothing before the first StartDelay, while _timeout is still null.
            _timeout?.Cancel(true);
        }

    }
}
