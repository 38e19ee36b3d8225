using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace KAUI
{
    /// <summary>
    /// A timed script of named events, read from its text: one event a line, "seconds eventName",
    /// '#' starting a comment. Play fires the events in time order; each goes first to the
    /// sequence's event delegate (if any), which acknowledges it, then to Play's callback.
    /// </summary>
    public class TKeyframeSequence : MonoBehaviour
    {
        public TextAsset script;

        public ITKeyframeSequenceEventDelegate sequenceEventDelegate;

        public List<TKeyframeSequenceEventNode> Nodes =>
            (script?.text ?? "").Split('\n')
                .Select(line => line.Split('#')[0].Trim())
                .Where(line => line.Length > 0)
                .Select(line => line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries))
                .Select(parts => new TKeyframeSequenceEventNode { time = float.Parse(parts[0], CultureInfo.InvariantCulture), eventName = parts[1].Trim() })
                .OrderBy(node => node.time)
                .ToList();

        public Coroutine Play(Action<TKeyframeSequenceEventNode> eventFired, Action done = null)
        {
            return StartCoroutine(Run(eventFired, done));
        }

        private IEnumerator Run(Action<TKeyframeSequenceEventNode> eventFired, Action done)
        {
            float start = Time.time;
            foreach (TKeyframeSequenceEventNode node in Nodes)
            {
                yield return new WaitUntil(() => Time.time - start >= node.time);
                bool handled = sequenceEventDelegate == null;
                sequenceEventDelegate?.SequenceEvent(this, node, _ => handled = true);
                yield return new WaitUntil(() => handled);
                eventFired?.Invoke(node);
            }
            done?.Invoke();
        }
    }
}
