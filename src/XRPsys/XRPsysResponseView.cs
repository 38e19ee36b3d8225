/*
 * Reads arrow keys once per frame in a coroutine and reports left as answer 0 and right as answer
 * 1 through TappedButton. AddListeners starts the coroutine and RemoveListeners stops it.
 */
using System.Collections;
using TaskPattern;
using UnityEngine;

namespace XRPsys
{
    /// <summary>
    /// Takes an XRPsys answer from the keyboard: the left arrow answers 0 (left), the right arrow
    /// 1 (right).
    /// </summary>
    public class XRPsysResponseView : GeneralTaskResponseView
    {
        private Coroutine keyListener;

        protected override void AddListeners()
        {
            // Stopping first keeps a repeated AddListeners from leaving two coroutines running,
            // which would report each key press twice.
            RemoveListeners();
            keyListener = TaskPatternCoroutineHost.Run(ListenForKeys());
        }

        protected override void RemoveListeners()
        {
            TaskPatternCoroutineHost.Stop(keyListener);
            keyListener = null;
        }

        private IEnumerator ListenForKeys()
        {
            while (true)
            {
                // Yielding before the check starts polling on the next frame. With else-if, a
                // frame in which both keys go down reports only left.
                yield return null;
                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    TappedButton(0);
                }
                else if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    TappedButton(1);
                }
            }
        }
    }
}
