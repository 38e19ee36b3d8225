/*
 * Routes string-keyed notifications to callbacks that take one object argument, keeping persistent
 * and one-time callbacks in two dictionaries of multicast delegates. Adding under an existing key
 * chains the new callback onto the stored delegate, and removing unchains it, dropping the key
 * once nothing is left. Posting runs the persistent delegate and then the one-time delegate for
 * the key, and deletes the one-time entry. It calls the optional fallback only when neither
 * dictionary had the key.
 */
using System;
using System.Collections.Generic;

namespace SOM.Core
{
    public class NotificationCenter
    {
        private Dictionary<string, Action<object>> listeners = new Dictionary<string, Action<object>>();
        private Dictionary<string, Action<object>> oneTimeListeners = new Dictionary<string, Action<object>>();

        public void AddListener(string key, Action<object> listener)
        {
            if (listeners.TryGetValue(key, out var prevAction))
            {
                // Delegate combination appends, so callbacks run in the order they were added, and
                // adding the same callback twice makes it run twice.
                listeners[key] = prevAction + listener;
            }
            else
            {
                listeners[key] = listener;
            }
        }

        public void RemoveListener(string key, Action<object> listener)
        {
            if (listeners.TryGetValue(key, out var prevAction))
            {
                // Subtraction removes the last matching occurrence from the invocation list; if
                // the callback was never added, the delegate comes back unchanged and stays
                // stored.
                var newAction = prevAction - listener;
                if (newAction == null)
                {
                    // If no listeners left, remove the key
                    listeners.Remove(key);
                }
                else
                {
                    listeners[key] = newAction;
                }
            }
        }

        public void AddOneTimeListener(string key, Action<object> listener)
        {
            if (oneTimeListeners.TryGetValue(key, out var prevAction))
            {
                oneTimeListeners[key] = prevAction + listener;
            }
            else
            {
                oneTimeListeners[key] = listener;
            }
        }

        public void RemoveOneTimeListener(string key, Action<object> listener)
        {
            if (oneTimeListeners.TryGetValue(key, out var prevAction))
            {
                var newAction = prevAction - listener;
                if (newAction == null)
                {
                    // If no listeners left, remove the key
                    oneTimeListeners.Remove(key);
                }
                else
                {
                    oneTimeListeners[key] = newAction;
                }
            }
        }

        /// <summary>
        /// Example: with one persistent and one one-time callback under a key, the first post runs
        /// both, and the second post runs only the persistent one.
        /// </summary>
        public void PostNotification(string key, 
            object notificationInfo = null,
            Action<object> noListenerCallback = null)
        {
            // in case key doesn't exist
            bool notified = false;
            if (listeners.TryGetValue(key, out var rAction))
            {
                notified = true;
                rAction?.Invoke(notificationInfo);
            }
            // Finding the key, not invoking a callback, is what marks the post as delivered.
            if (oneTimeListeners.TryGetValue(key, out var rAcOneTime))
            {
                notified = true;
                rAcOneTime?.Invoke(notificationInfo);

                // remove the listener after posting the notification
                oneTimeListeners.Remove(key);
            }

            if (!notified)
            {
                noListenerCallback?.Invoke(notificationInfo);
            }
        }
    }
}
