using BGC.UI.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Cognitive {
	public class AssessmentTimer : MonoBehaviour {
		[SerializeField] private Text timerText;

		public delegate void TimerElapsed();

		// Called when the timer has finished counting down.
		private TimerElapsed elapsedCallbacks;

		private float remainingTime = 0f;
		private int lastSecondCount = 0; // Last second count to see if we need to update the UI

		/// <summary>
		/// Counts down once per frame. Nothing runs while remainingTime is 0 or less.
		/// </summary>
		void Update() {
			if(remainingTime > 0f) {
				remainingTime -= Time.deltaTime; // Decrease remaining time
				int currentSecond = (int)remainingTime; // Get the integer part (seconds)

				// The label redraws only when the whole-second count changes. For example, 125.4 s
				// shows "02:05".
				if(currentSecond != lastSecondCount) {
					lastSecondCount = currentSecond;
					// Update UI when second changes
					timerText.text = $"{lastSecondCount / 60:D2}:{lastSecondCount % 60:D2}";
				}

				if(remainingTime <= 0f) // Timer has elapsed
				{
					timerText.text = "00:00"; // Reset timer display
					SetTimerVisible(false);

					//force closure of any modal - necessary for when the assessment timer elapsed callback
					//is missing on the current battery element
					ModalDialog.CloseCurrentModal();

					// Trigger callback if registered
					if(elapsedCallbacks != null) {
						// Clears the callback before invoking it, so a StartTimer call made from
						// inside the callback keeps its new callback.
						TimerElapsed callback = elapsedCallbacks;
						elapsedCallbacks = null;
						callback();
					}
				}
			}
		}

		public void StartTimer(float seconds, TimerElapsed elapsedCallback)
		{
			// A second StartTimer call replaces the previous callback without invoking it.
			remainingTime = seconds;
			elapsedCallbacks = elapsedCallback;
			SetTimerVisible(true);
		}

		public void KillTimer()
		{
			remainingTime = 0f;
			elapsedCallbacks = null;
			timerText.text = "00:00";
			SetTimerVisible(false);
		}

		public float GetRemainingTime()
		{
			return remainingTime;
		}

		public void SetTimerVisible(bool visible)
		{
			timerText.gameObject.SetActive(visible);
		}
	}
}
