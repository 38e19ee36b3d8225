/*
 * Wraps a Unity UI Button so callers can attach click actions, clear all listeners, and switch
 * interactivity; each AddListeners call adds one more listener.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GoNoGo {
    public class GoNoGoTaskResponseViewButton : MonoBehaviour {
        [SerializeField]
        private Button button;

        public void AddListeners(Action onClick) {
            button.onClick.AddListener(() => {
                onClick();
            });
        }

        public void RemoveAllListeners() {
            button.onClick.RemoveAllListeners();
        }

        public void ToggleInteractable(bool enabled) {
            button.interactable = enabled;
        }
    }
}
