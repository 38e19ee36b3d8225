/*
 * Runs the pod start-up step of a battery. It checks for a calibration profile, initializes the
 * pod on a background task, and shows the outcome with Retry, Abort or an automatic advance.
 * StartPodInitialization must be called first. The background task only records a State under
 * stateLock. Update, on Unity's main thread, turns that State into a message and a button layout,
 * then moves it to AppliedResult so the same result is not applied again. FocusLost resets the
 * panel.
 */
using BGC.Audio.Audiometry;
using BGC.Parameters;
using BGC.Scripting;
using BGC.UI.Dialogs;
using BGC.UI.Panels;
using BGC.Users;
using BGC.Utility;
using Stimuli.Pod;
using UnityEngine;
using UnityEngine.UI;
using Task = System.Threading.Tasks.Task;

namespace Pod
{
	public class PodInitializationPanelUI : ModePanel
	{
		[Header("Break UI Elements")]
		[field: SerializeField] private Text messageText = null;
		[field: SerializeField] private Button quitButton = null;
		[field: SerializeField] private Button abortButton = null;
		[field: SerializeField] private Button retryButton = null;
		[field: SerializeField] private GameObject abortButtonPanel = null;
		[field: SerializeField] private GameObject retryButtonPanel = null;

		private GlobalRuntimeContext scriptContext = null;
		private PodInitializationStageInfo podInitInfo = null;

		/// <summary>
		/// Deadline in Epoch.Time for advancing the battery after success; zero means no countdown
		/// is running.
		/// </summary>
		private double autoAdvanceTime = 0;

		/// <summary>
		/// Progress of one initialization attempt. AwaitingResult, AppliedResult and MAX produce no
		/// message; the other states are results waiting to be shown.
		/// </summary>
		private enum State
		{
			AwaitingResult,
			ErrorNoPodCalibration,
			ErrorPodNotFound,
			ErrorPodNotConnected,
			ErrorGenericPodFailure,
			InitializationSucceeded,
			AppliedResult,
			MAX
		}

		/// <summary>
		/// Guards state between the background initialization task, which writes it, and Update,
		/// which reads it.
		/// </summary>
		private readonly object stateLock = new();
		private State state;

		#region UnityEngine Methods

		private void Awake ()
		{
			quitButton.onClick.AddListener (QuitButtonPressed);
			abortButton.onClick.AddListener (AbortButtonPressed);
			retryButton.onClick.AddListener (RetryButtonPressed);

			// In a locked session the battery cannot be quit from this panel, so the quit button
			// is hidden. Abort and Retry still appear when a failure shows them.
			if (PlayerData.GlobalData.IsLocked)
			{
				quitButton.gameObject.SetActive (false);
			}
		}

		private void Update ()
		{
			// While a countdown runs, state is not polled; the early return keeps the success
			// message up until the deadline.
			if (autoAdvanceTime > 0)
			{
				if (autoAdvanceTime < Epoch.Time)
				{
					// Cleared before advancing so the stage is advanced only once, even if Update
					// runs again.
					autoAdvanceTime = 0;

					BatteryManager.AdvanceBatteryStage ();
				}

				return;
			}

			State localState;
			// The snapshot is taken under the lock so that a value written by the background task
			// is read whole.
			lock (stateLock)
			{
				localState = state;
			}

			string message = GetStateMessage (localState);
			if (message != null)
			{
				HandleStateMessage (message);
			}
		}

		/// <summary>
		/// Maps a State to the text shown to the user, or returns null when nothing new should be
		/// displayed.
		/// </summary>
		private static string GetStateMessage (State state)
		{
			string result;
			switch (state)
			{
			case State.ErrorNoPodCalibration:
				{
					result = "No pod calibration found.";
					break;
				}
			case State.ErrorPodNotFound:
				{
					result = "A pod is required for this test, but none was found.";
					break;
				}
			// Both connection failures share one message and, in HandleStateMessage, the Retry
			// button.
			case State.ErrorPodNotConnected:
			case State.ErrorGenericPodFailure:
				{
					result = "Could not connect to the pod.\n\nTry pressing the button on the side of the pod. "
						+ "Wait about 5 seconds. Then tap Retry.";
					break;
				}
			case State.InitializationSucceeded:
				{
					result = "Pod initialization successful.";
					break;
				}
			case State.AwaitingResult:
			case State.AppliedResult:
			case State.MAX:
				{
					result = null;
					break;
				}
			default:
				{
					Debug.LogError ($"Unexpected State: {state}");
					result = null;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Chooses the follow-up for the displayed result. Success starts the auto-advance
		/// countdown, connection failures offer Retry, and a missing calibration or pod offers
		/// Abort. It then marks the result applied so Update stops redisplaying it.
		/// </summary>
		private void HandleStateMessage (string message)
		{
			if (state == State.InitializationSucceeded)
			{
				// The battery advances once Epoch.Time passes this value; see Update.
				autoAdvanceTime = Epoch.Time + 2000;
			}
			else if (state == State.ErrorPodNotConnected
				|| state == State.ErrorGenericPodFailure)
			{
				retryButtonPanel.gameObject.SetActive (true);
			}
			else
			{
				abortButtonPanel.gameObject.SetActive (true);
			}

			messageText.text = message;
			state = State.AppliedResult;
		}
#endregion

		/// <summary>
		/// Entry point from the battery. Stores the stage info and script context, lets the stage
		/// info initialize its parameters from the context, then begins the first attempt.
		/// </summary>
		public void StartPodInitialization (PodInitializationStageInfo podInitInfo, GlobalRuntimeContext scriptContext)
		{
			this.scriptContext = scriptContext;
			this.podInitInfo = podInitInfo;

			this.scriptContext = scriptContext;

			podInitInfo.InitializeParameters (this.scriptContext);

			StartInitialization ();
		}

		private void HideAllButtons ()
		{
			abortButtonPanel.gameObject.SetActive (false);
			retryButtonPanel.gameObject.SetActive (false);
		}

		/// <summary>
		/// Shared by the first attempt and Retry; buttons from the previous outcome are hidden
		/// first.
		/// </summary>
		private void StartInitialization ()
		{
			HideAllButtons ();

			// Without a calibration profile the pod is never contacted, and the error is shown on
			// the next Update.
			if (!AudiometricCalibration.HasCalibrationProfile ())
			{
				state = State.ErrorNoPodCalibration;
			}
			else
			{
				state = State.AwaitingResult;
				messageText.text = "Please Wait\n\nInitializing";
				// Initialization runs off the main thread so the panel keeps updating; its result
				// reaches the UI only through state.
				Task.Run (async () =>
				{
					await CheckInitialization ();
				});
			}
		}

		/// <summary>
		/// Waits for PodManager.Initialize and translates its result into a State under the lock;
		/// any result other than Success is also logged.
		/// </summary>
		private async Task CheckInitialization ()
		{
			var result = await PodManager.Initialize ();

			lock (stateLock)
			{
				if (result != PodManager.InitializeResult.Success)
				{
					Debug.LogError ($"Pod initialization error: {result}");
				}

				// NoPairedPodFound leads to Abort. PairedPodCouldNotConnect and any unlisted
				// result lead to Retry.
				state = result switch
				{
					PodManager.InitializeResult.Success => State.InitializationSucceeded,
					PodManager.InitializeResult.NoPairedPodFound => State.ErrorPodNotFound,
					PodManager.InitializeResult.PairedPodCouldNotConnect => State.ErrorPodNotConnected,
					_ => State.ErrorGenericPodFailure
				};
			}
		}

		private void AbortButtonPressed ()
		{
			BatteryManager.AbortBattery ();
		}

		private void RetryButtonPressed ()
		{
			StartInitialization ();
		}

		/// <summary>
		/// Asks for confirmation before aborting; No leaves the panel unchanged.
		/// </summary>
		private void QuitButtonPressed ()
		{
			ModalDialog.ShowSimpleModal (ModalDialog.Mode.YesNo,
				"Confirm Quit",
				"Are you sure you want to quit this battery?",
				response =>
				{
					switch (response)
					{
					case ModalDialog.Response.Yes:
						BatteryManager.AbortBattery ();
						break;

					case ModalDialog.Response.No:
						break;

					default:
						Debug.LogError ($"Unexpected ModalDialog.Response: {response}");
						break;
					}
				});
		}

		#region ModePanel Members

		public override void FocusAcquired ()
		{
		}

		/// <summary>
		/// Clears the countdown so a pending auto-advance cannot fire after the panel loses focus,
		/// and sets State.MAX, which shows no message.
		/// </summary>
		public override void FocusLost ()
		{
			HideAllButtons ();

			scriptContext = null;
			podInitInfo = null;
			autoAdvanceTime = 0;
			state = State.MAX;
		}

		#endregion
	}
}
