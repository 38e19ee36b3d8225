using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using LightJson;
using Localization;
using BGC.UI.Dialogs;
using BGC.Users;
using BGC.Utility;
using BGC.Staging;
using BGC.Scripting;
using BGC.Mathematics;
using BGC.Parameters;
using BGC.Audio;
using BGC.Audio.Synthesis;
using BGC.MonoUtility.Interpolation;

using Stimuli;

namespace Vision
{
	/// <summary>
	/// Adapted from Gabor Contours task engines.
	/// </summary>
	/// <remarks>
	/// For basic implementation detail see <see cref="GaborGridTask"/>.
	/// </remarks>
	public class GaborContourTutorialEngine: GaborGridTask, IPointerClickHandler, IBatteryStageEntryPoint
    {
		#region Configuration fields

		// ~~~~~ Gabor Rendering ~~~~~~ //
		protected override int                       GaborPixelSize               => 64;
		private const      int                       CONTOUR_GABOR_COUNT          = 26;
		private const      int                       MAX_GABOR_COUNT              = 300;
		private readonly   List<VisualStimulus>      targetInducerList            = new List<VisualStimulus>();
		private readonly   List<VisualStimulus>      distractorInducerList        = new List<VisualStimulus>();

		// ~~~~~ Gabor appearance Rendering ~~~~~~ //
		protected override float                    DefaultContrast              => 0;
		/// <summary>
		/// Each read returns 0 or 0.5, because the integer overload of Random.Range excludes its
		/// upper bound. Every call can therefore give a different phase.
		/// </summary>
		protected override float                    DefaultOffset                => UnityEngine.Random.Range(0, 2) / 2f;
		protected override float                    DefaultSpatialFrequency      => 2.5f;
		protected virtual  float                    TargetContrast               => 0.75f;

		// ~~~~~ Grid Parameters ~~~~~~ //

		protected override int                   EXCLUSION_BUFFER_CELL_COUNT    => 4;
		protected override int                   OVERLAP_FACTOR                 => 16;

		// ~~~~~ Task Timing ~~~~~~ //

		private const      int                   TOTAL_CORRECT_TRIALS      = 7;
		private const      float                 RESPONSE_WINDOW_DURATION  = 20f;
		public             ConfigurationOptions  Configuration     { get => configuration; }

		#endregion

		#region Private fields

		[HeaderAttribute("UI Elements")]
		[SerializeField]	private   GameObject            explanationRoot;
		[SerializeField]	private   RectTransform         explanationContourGaborContainer;
		[SerializeField]	private   Text                  explanationTitle;
		[SerializeField]	private   Text                  explanationBottom;
							private   System.Guid           contextId;
							private   Action<FinishBatteryStageParams> finishCallback;
							private   GaborContourTutorialStageInfo    stageInfo;
							private   GlobalRuntimeContext  scriptContext;
		[SerializeField]	private   Text                  endScreenText;
		[SerializeField]	private   Button                quitButton;
		[SerializeField]	private   GameObject            endContainer;
							private   int                   currentTrial;
							private   int                   correctCount;
							private   float                 timeOutTime;
							private   double                presentationTime;
							private   TaskState             taskState;
							private   Bounds                contourBounds;
							private   IContour              contour;
							private   GeneralPartLog        contourLog;
							private   ConfigurationOptions  configuration;
							private   LocalizableStringInline       localizableString;

		#endregion

		#region Initialization

		private void Awake()
		{
			// The quit listener is attached once, in Awake. When the user is locked, the button is
			// hidden instead of being disabled.
			quitButton.onClick.AddListener(QuitTaskClick);

			// If the user is locked, then don't allow the click
			if (PlayerData.GlobalData.IsLocked)
				quitButton.gameObject.SetActive(false);

			localizableString = new LocalizableStringInline(this, "", "", true);
		}

		public void Setup(System.Guid contextId, GlobalRuntimeContext scriptContext, Action<FinishBatteryStageParams> finishCallback)
		{
			this.contextId		= contextId;
			this.scriptContext	= scriptContext;
			this.finishCallback	= finishCallback;
		}

		public void SetBootstrapper(GeneralTaskBootstrapper bootstrapper)
		{
		}

		public void BeginTask(GeneralBatteryStageInfo baseStageInfo)
		{
			// The cast throws if the battery passes stage info of any other type.
			stageInfo = (GaborContourTutorialStageInfo)baseStageInfo;

			contourLog = LogManager.CreateGeneralLog
			(
				"ContourLog",
				baseStageInfo.Serialize(),
				scriptContext.Serialize()
			);
			contourLog.LogJsonObject(new()
			{
				{ "Event",			"Start" },
				{ "t",				Epoch.Time },
				{ "Parameters",		baseStageInfo.Serialize() }
			});
			
			// Configuration must be loaded before the quit-button label and the explanation texts
			// read from it.
			ApplyConfiguration();

			quitButton.GetComponentInChildren<Text>().text = Configuration.QuitButton;

			StartCoroutine(ShowGuide());
		}

		private IEnumerator ShowGuide()
		{
			// Cleanup...
			foreach (RectTransform child in explanationContourGaborContainer)
				Destroy(child.gameObject);

			// Initialize canvas elements...
			explanationRoot.SetActive(true);
			explanationTitle.text	= Configuration.ExplanationTitle;
			explanationBottom.text	= Configuration.ExplanationBottom;
			taskState				= TaskState.ExplanationSlide;

			// If this stimuli has auto advance, we set the timeout so that the slide proceeds forward on its own
			// Otherwise we set the timeout to infinity (i.e. screen show wait until dispense click OR escape press)
			timeOutTime = (stageInfo.AutoAdvanceGuide) ? Time.time + RESPONSE_WINDOW_DURATION : float.MaxValue;

			// Waiting one frame lets the just-activated explanation root go through layout before
			// the grid and rect sizes are read.
			yield return null;

			// Determine the position of things on screen...
			CalculateGrid();

			contour = GaborContourTaskEngine.CreateContour(stageInfo.Contour);

			// Create the explanation image
			var explanationContourImage = new GameObject("ContourImage");
			var explanationContourImageTransform = explanationContourImage.AddComponent<RectTransform>();
			explanationContourImageTransform.SetParent(explanationContourGaborContainer);
			explanationContourImageTransform.anchorMin = new Vector2(0, 0);
			explanationContourImageTransform.anchorMax = new Vector2(1, 1);
			explanationContourImageTransform.localPosition = new Vector2(0, 00f);
			explanationContourImageTransform.localScale = Vector3.one;

			// The image is square, using the container width for both sides. contourBounds below
			// uses the same width as its hit area.
			var width = explanationContourImageTransform.rect.width;
			var image = explanationContourImage.AddComponent<Image>();
			image.sprite = GetContourImage((int)width, (int)width, Color.black, Color.clear);
			var explanationContourImageLerpChannel = explanationContourImage.AddComponent<LerpGameObjectChannel>();
			explanationContourImageLerpChannel.Activate(1000, null, new OscillateImageAlpha(3, Mathf.PI), null, null);

			// Set bounds of contour region
			contourBounds = new Bounds(new Vector2(screenWidth / 2, screenHeight / 2), new Vector2(width, width));

			// Set up to generate the explanation gabors...

			// Get the centerline contour
			var centerline = contour.GetSubContour(0);

			// Scale issues here...
			var gaborSize			= GaborPixelSize * minScreenRatio;					// Scaling factor between gabor size in pixels and on screen.
			var contourRadius		= (width / 2) * maxScreenRatio;
			// The step is 1/26, so the 26 gabors are spaced evenly along the centerline parameter.
			var contourLength		= 1 / (float)CONTOUR_GABOR_COUNT;

			// Go an equally spaced positions along the curve from 0 to 1
			for (int i = 0; i < CONTOUR_GABOR_COUNT; i++)
			{
				// t runs from 0 to 25/26 and never reaches 1. On a closed contour this keeps the
				// last gabor from landing on top of the first.
				var t				= i * contourLength;

				// Pick up the tangent along the curve so we can align the gabor to it
				var tangent			= centerline.GetTangent(t);

				// Pick up the position along the curve and scale it to pixel space...
				var contourPosition	= centerline.GetPosition(t) * contourRadius;

				// ...and scale it to screen space
				float targetOrientation = (float)(Math.Acos(tangent.y) / Math.PI);
				if (tangent.x >= 0)
					targetOrientation = -targetOrientation;

				var gabor = SpawnGabor(explanationContourGaborContainer);
				InitializeGabor(gabor, 0.5f, targetOrientation, DefaultOffset, DefaultSpatialFrequency, true);
				gabor.RectTransform.anchorMin = new Vector2(0.5f, 0.5f);
				gabor.RectTransform.anchorMax = new Vector2(0.5f, 0.5f);
				gabor.RectTransform.sizeDelta = new Vector2(gaborSize, gaborSize);
				gabor.RectTransform.pivot	  = new Vector2(0.5f, 0.5f);
				SetScreenPosition(gabor.gameObject, contourPosition);

				var gaborLerpChannel = gabor.gameObject.AddComponent<LerpGameObjectChannel>();
				gaborLerpChannel.Activate(1000, null, new OscillateImageAlpha(3, 0), null, null);
			}

			// Moving the outline image to last sibling draws it on top of the gabors spawned into
			// the same container.
			explanationContourImageTransform.SetAsLastSibling();
		}

		#endregion

		#region Overrides

		public override void FocusAcquired()
		{
			base.FocusAcquired();
			// Any stimuli left over from an earlier run are dropped, and the stage waits in
			// WaitToStart until BeginTask shows the guide.
			targetInducerList.Clear();
			distractorInducerList.Clear();
			ClearGabors();
			endContainer.SetActive(false);
			taskState = TaskState.WaitToStart;
		}

		public override void FocusLost()
		{
			// Dump gabors
			targetInducerList.Clear();
			distractorInducerList.Clear();
			ClearGabors();
			contourLog = null;

			base.FocusLost();
		}

		#endregion

		#region Overrides

		protected override void FinalizeGabor(Gabor gabor, bool target)
		{
			base.FinalizeGabor(gabor, target);
			// Gabors start at contrast 0 (DefaultContrast) and fade toward TargetContrast over
			// FadeInTime.
			gabor.LerpHandler.Activate(stageInfo.FadeInTime, new LerpStimulusContrast(TargetContrast), null, null, null);
			targetInducerList.Add(gabor);
		}

		protected override void FinalizeDistractor(Distractor distractor, bool isStatic)
		{
			base.FinalizeDistractor(distractor, isStatic);
			distractor.LerpHandler.Activate(stageInfo.FadeInTime, new LerpStimulusContrast(TargetContrast), null, null, null);
			distractorInducerList.Add(distractor);
		}

		#endregion

		#region Task

		private void StartTask()
		{
			// Cleanup explanation...
			foreach (RectTransform child in explanationContourGaborContainer)
				Destroy(child.gameObject);

			explanationRoot.SetActive(false);
			// This starts at -1 because NextTrial increments first, which makes the first logged
			// trial number 0.
			currentTrial = -1;
			correctCount = 0;

			NextTrial();
		}

		private void QuitTask()
		{
			taskState = TaskState.Done;
			StopAllCoroutines();
			targetInducerList.Clear();
			distractorInducerList.Clear();
			ClearGabors();
			// The stage reports an abort, unlike the normal finish in ProgressAfterDelay.
			finishCallback.Invoke(new FinishBatteryStageParams()
			{
				Sender		= this,
				IsAborting	= true
			});
		}

		private void QuitTaskClick()
		{
			string title;
			string message;
			
			if (!localizableString.TryLocalizeStringInLine(out title, "contour.quit.header"))
			 	title = "Quit Task";

			if (!localizableString.TryLocalizeStringInLine(out message, "contour.quit.body"))
			 	message = "Are you sure you want to quit the contour test?";

			ModalDialog.ShowSimpleModal(ModalDialog.Mode.YesNo,
										title,
										message,
										response =>
										{
											switch (response)
											{
												case ModalDialog.Response.Yes:	QuitTask();					break;
												case ModalDialog.Response.No:							break;
												default:						Debug.LogError($"Unexpected ModalDialog.Response: {response}");	break;
											}
										});
		}

		private void GenerateGabors()
		{
			StartCoroutine(StartAfterDelay());
		}

		private static JsonValue TranslateGaborRecord(VisualStimulus gabor, string set)
		{
			// This will construct a new record that is the output data we will finally log out to stash
			var record = new JsonObject()
			{
				["id"				] = gabor.Id,
				["set"				] = set,
				["x"				] = gabor.RectTransform.position.x,
				["y"				] = gabor.RectTransform.position.y,
				["spatialFrequency"	] = gabor.SpatialFrequency,
				["contrast"			] = gabor.Contrast,
				["orientation"		] = gabor.Orientation,
				["offset"			] = gabor.Offset
			};

			// ...and return the record...
			return record;
		}

		private IEnumerator StartAfterDelay()
		{
			// This IEnumberator will delay the presentation of the gabor contours to the player.
			// Assume we applied all the required logic to generate the new contours, and the gabors have been placed...
			yield return new WaitForSeconds(0.5f);

			// Need to set start time here so 'trial onset' will still reflect when gabors appear
			presentationTime = Epoch.Time;

			// All gabors should be at their fade-in by time we get here, so we can turn the gabors on...
			for (int i = 0; i < targetInducerList.Count; i++)
			{
				var target = targetInducerList[i];
				var lerpHandler = target.LerpHandler;
				// The contrast is toggled: a stimulus still at 0 fades up to TargetContrast, and
				// any other stimulus fades to 0. This second Activate replaces the fade started in
				// FinalizeGabor or FinalizeDistractor.
				var contrast = target.Contrast == 0 ? TargetContrast : 0;
				lerpHandler.Activate(stageInfo.FadeInTime, new LerpStimulusContrast(contrast), null, null, null);
			}
			for (int i = 0; i < distractorInducerList.Count; i++)
			{
				var distractor = distractorInducerList[i];
				var lerpHandler = distractor.LerpHandler;
				var contrast = distractor.Contrast == 0 ? TargetContrast : 0;
				lerpHandler.Activate(stageInfo.FadeInTime, new LerpStimulusContrast(contrast), null, null, null);
			}

			// Trigger the animation on all gabors at once
			for (int i = 0; i < targetInducerList.Count; i++)
			{
				var target = targetInducerList[i];
				var lerpHandler = target.LerpHandler;
				// StartAnimation is set in separate loops, after every handler has been activated,
				// so all stimuli begin fading on the same frame.
				lerpHandler.StartAnimation = true;
			}
			for (int i = 0; i < distractorInducerList.Count; i++)
			{
				var distractor = distractorInducerList[i];
				var lerpHandler = distractor.LerpHandler;
				lerpHandler.StartAnimation = true;
			}

		}

		private JsonArray GetGaborLog()
		// Collect all the gabors into a single array of JSON objects
		{
			return new JsonArray(
				targetInducerList.Select(x => TranslateGaborRecord(x, "Contour"))
			.Concat(
				distractorInducerList.Select(x => TranslateGaborRecord(x, "Distractor"))
			));
		}

		private void NextTrial()
		{
			currentTrial++;

			// The task ends if criteria are met, otherwise we continue with a new trial
			if (correctCount >= TOTAL_CORRECT_TRIALS)
			{
				TaskComplete();
				return;
			}

			// We don't know if gabors are initialized...
			targetInducerList.Clear();
			distractorInducerList.Clear();
			ClearGabors();

			// Each trial gets a fresh twenty-second window, measured from the moment the trial is
			// set up.
			timeOutTime = Time.time + RESPONSE_WINDOW_DURATION;
			taskState = TaskState.Showing;

			GenerateGabors();
		}

		private void TaskComplete()
		{
			// The null-conditional guards the case where FocusLost has already dropped the log.
			contourLog?.LogJsonObject(new()
			{
				{ "Event",						"End" },
				{ "t",							Epoch.Time }
			});

			targetInducerList.Clear();
			distractorInducerList.Clear();
			ClearGabors();

			taskState = TaskState.Done;
			StaticIdManager.Reset();
			endContainer.SetActive(true);
			endScreenText.text	= Configuration.EndScreenText;
			feedbackPlayer.PlayStream(Fanfare.LevelCompleteFanfare().stream);
			StartCoroutine(ProgressAfterDelay());
		}

		private IEnumerator ProgressAfterDelay()
		{
			// The two-second wait leaves the end screen and fanfare visible before the stage
			// reports completion.
			yield return new WaitForSeconds(2f);

			finishCallback.Invoke(new FinishBatteryStageParams()
			{
				Sender		= this,
				IsAborting	= false
			});
		}

		// ReSharper disable once InconsistentNaming
		private void Update()
        {
			switch (taskState)
			{
				case TaskState.ExplanationSlide:
					if (Time.time > timeOutTime) StartTask();
					break;

				case TaskState.WaitToStart:
				case TaskState.Feedback:
				case TaskState.Done:
					// We don't do time-outs...
					break;

				case TaskState.Showing:
					if (Time.time > timeOutTime) TimeOut();
					break;

				default:
					Debug.LogError($"Unexpected TaskState: {taskState}");
					break;
			}
		}

		private void LogContour(ContourInteraction interaction, Vector2 pressPosition, Medal medal)
		{
			double endTime	= Epoch.Time;

			// The perimeter value is derived from constants: 26 × 16 = 416. The same value is
			// logged on every trial.
			float perimeter = CONTOUR_GABOR_COUNT * OVERLAP_FACTOR;

			var data = new JsonObject()
			{
				{ "trial",					currentTrial			},
				{ "shape",					contour.ContourClass.ToString()	},
				{ "inducers",				CONTOUR_GABOR_COUNT		},
				{ "orientationJitter",		0d						},
				{ "spatialJitter",			0d						},
				{ "orientation",			0d						},
				{ "x",						contourBounds.min.x	},
				{ "y",						contourBounds.min.y	},
				{ "w",						contourBounds.size.x	},
				{ "h",						contourBounds.size.y	},
				{ "perimeter",				perimeter				},
				{ "interaction",			interaction.ToString()	},
				{ "pressX",					pressPosition.x				},
				{ "pressY",					pressPosition.y				},

				{ "medal",					medal.ToString()			},
				{ "presentationTime",		presentationTime		},
				{ "endTime",				endTime						},

				{ "distractor",				new JsonObject()			},
				{ "gabors",					GetGaborLog()				}
			};
			contourLog.LogJsonObject(data);
		}

		private void HandleResponse(Vector2 position)
		{
			// Change the state immediately, and trigger the next round...
			taskState = TaskState.Feedback;

			// Detect and log response
			ContourInteraction interaction;
			Medal medal;
			GameObject feedbackObject;

			if (contourBounds.Contains(position))
			{
				// Player selected the contour
				interaction = ContourInteraction.Target;
				medal		= Medal.Gold;
				// The tone is chosen from correctCount before the increment, so the first correct
				// tap uses step 0 of the arpeggio.
				feedbackPlayer.PlayStream(new HarmonicComplex(correctCount, NoteProgression.Arpeggio, 1, 2, 0.2).stream);
				++correctCount;

				feedbackObject = Instantiate(goldCoin, feedbackContainer);
			}
			else
			{
				// Player missed the contour
				interaction = ContourInteraction.Field;
				medal		= Medal.Miss;
				feedbackPlayer.PlayStream(new FeedbackChords(false, correctCount, NoteProgression.Arpeggio, 0, 2).stream);

				feedbackObject = Instantiate(xMark, feedbackContainer);
			}

			if (feedbackObject != null)
			{
				// The coin's local scale is reset so it does not inherit scaling from its prefab.
				feedbackObject.transform.localScale = Vector3.one; // Without this statement, the coins take on scaling from MonkeyCatch
				SetScreenPosition(feedbackObject, position);
				if (feedbackObject.TryGetComponent<Coin>(out var coin)) {
					var parentCanvas = feedbackObject.GetComponentInParent<Canvas>();
					float scaleFactor = 1.0f;
					if (parentCanvas != null && parentCanvas.renderMode != RenderMode.WorldSpace) {
						// Coin velocity is divided by the canvas scale. For example, a canvas
						// scaleFactor of 2 gives a velocity scale of 0.5. World-space canvases
						// keep 1.
						scaleFactor = 1 / parentCanvas.scaleFactor;
					}
					coin.SetVelocityScale(scaleFactor);
				}
			}

			LogContour(interaction, position, medal);

			// Generate feedback...
			foreach (var distractor in distractorInducerList)
			{
				// After a response, only distractors dim to 0.1 contrast, which leaves the contour
				// standing out as feedback.
				distractor.LerpHandler.Activate(0.25f, new LerpStimulusContrast(0.1f), null, null, null);
			}

			StartCoroutine(DelayLaunchOfNextTrial());
		}

		private void HandleReadyResponse(Vector2 position)
		{
			// On the explanation slide, only a tap inside the shape's bounds starts the task. Taps
			// anywhere else are ignored.
			if (contourBounds.Contains(position))
				StartTask();
		}

		private void TimeOut()
		{
			// Leaving Showing at once stops Update from calling TimeOut again on the following
			// frames.
			taskState = TaskState.Feedback;

			LogContour(ContourInteraction.TimedOut, Vector2.zero, Medal.Miss);
			feedbackPlayer.PlayStream(new FeedbackChords(false, correctCount, NoteProgression.Scale, 0, 3).stream);

			// Generate feedback...
			foreach (var distractor in distractorInducerList)
			{
				distractor.LerpHandler.Activate(0.25f, new LerpStimulusContrast(0.1f), null, null, null);
			}

			StartCoroutine(DelayLaunchOfNextTrial());
		}

		private IEnumerator DelayLaunchOfNextTrial()
		{
			yield return new WaitForSeconds(1);
			NextTrial();
		}

		#endregion

		#region Utility

		private void SetContourBounds(in GridLocation centerCell, int cellRadius)
		// This will set the local bounds of the contour to be equal to the spanning rect of the provided cell radius
		{
			contourBounds = GetBoxBounds(in centerCell, cellRadius, cellRadius);
		}

		void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
		{
			// Determine position...
			var rectTransform = transform as RectTransform;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, Camera.main, out var position);
			// This moves the origin from the rect's pivot to its bottom-left corner. Tap positions
			// then share the space of contourBounds, which is centred at (screenWidth/2,
			// screenHeight/2).
			eventData.position = position - rectTransform.rect.min;

			// And decide what to do...
			switch (taskState)
			{
				case TaskState.ExplanationSlide:	HandleReadyResponse(eventData.position);	break;
				case TaskState.Showing:				HandleResponse(eventData.position);			break;

				case TaskState.WaitToStart:
				case TaskState.Feedback:
				case TaskState.Done:
					// Everything is ignored
					break;

				default:
					Debug.LogError($"Unexpected TaskState: {taskState}");
					break;
			}
		}

		// Helper function to ensure the end-value of the duration field is 1 at the lowest.
		private void DurationEditEnded(InputField inputField)
		{
			if (string.IsNullOrEmpty(inputField.text)) inputField.text = "30";
			if (int.Parse(inputField.text) < 1) inputField.text = "30";
		}

		private Sprite GetContourImage(int w, int h, Color contourColor, Color bgColor)
		{
			var texture = new Texture2D(w, h, TextureFormat.RGBA32, false);
			var bg = texture.GetPixels();

			for (int i = 0; i < bg.Length; ++i) bg[i] = bgColor;

			texture.SetPixels(bg);
			texture.Apply();
			var step		 = 1 / 64f;
			// Each sub-contour is sampled at 64 points, with step 1/64. The arrays are reused
			// across sub-contours and fully overwritten each time.
			var xCoordinates = new int[64];
			var yCoordinates = new int[64];

			foreach (var subContour in contour.GetSubContours())
			{
				for (var j = 0; j < 64; ++j)
				{
					var pos  = subContour.GetPosition(j * step);
					// Scale so [(-1, -1), (1, 1)] become [(0, 0), (1, 1)]
					var scaledPos = (pos + new Vector2(1, 1)) / 2;

					// A position of exactly 1 would map to w, one past the last pixel, so the
					// value is clamped. For example, with w = 200, x = 1 gives 200, which is
					// clamped to 199.
					xCoordinates[j] = GeneralMath.Clamp((int)Math.Round(w * scaledPos.x), 0, w - 1);
					yCoordinates[j] = GeneralMath.Clamp((int)Math.Round(h * scaledPos.y), 0, h - 1);
				}

				if (subContour.IsClosed)
					BezierCurves.PlotCubicSplineClosedCurve(xCoordinates, yCoordinates, texture, contourColor);
				else
					BezierCurves.PlotCubicSpline(xCoordinates, yCoordinates, texture, contourColor);
			}

			texture.Apply();

			// A pivot of (0, 0) puts the sprite's origin at its bottom-left corner, which matches
			// the pixel coordinates plotted above.
			return Sprite.Create(texture, new Rect(0, 0, w, h), new Vector2(0, 0));
		}

		private void ApplyConfiguration()
		{
			configuration = BatteryManager.GetConfiguration<ConfigurationOptions>();
		}

		#endregion

		#region Data Structures // Read these first!

		private enum TaskState
		{
			/// <summary>
			/// We are waiting for a simulation start signal. This is similar to ExplanationSlide but will not timeout.
			/// </summary>
			WaitToStart,

			/// <summary>
			/// We are displaying a pre-task screen. Task-state will not progress without user response, task will progress in time in this state.
			/// </summary>
			ExplanationSlide,

			/// <summary>
			/// We are showing contact stimuli. If no response is provided, we will time-out.
			/// </summary>
			Showing,
			/// <summary>
			/// We are in feedback mode for a segment of the experiment. All responses will be ignored.
			/// </summary>
			Feedback,
			/// <summary>
			/// We have completed all requested trials of the task. The state will not change, further user interation is undefined.
			/// </summary>
			Done,

			/// <summary>
			/// A value that is greater than all elements in this enumeration, for guard clause usage.
			/// </summary>
			MAX
		}

		[PropertyChoiceTitle("Countour Tutorial Options", "ContourTutorialOptions")]
		[StringFieldDisplay("QuitButton", "Quit Button", "Quit")]
		[StringFieldDisplay("ExplanationTitle", "Explanation Title", "On each screen, tap the Shape as quickly as you can.")]
		[StringFieldDisplay("ExplanationBottom", "Explanation Bottom Text", "Tap the Shape now to begin.")]
		[StringFieldDisplay("EndScreenText", "End Screen Text", "Great Job!")]
		public class ConfigurationOptions: CommonPropertyGroup, IBatteryStageConfiguration
		{
			public string BatteryStageName { get => "Contour"; }

			[DisplayInputField("QuitButton")]
			public string QuitButton					{ get; set; }

			[DisplayInputField("ExplanationTitle")]
			public string ExplanationTitle				{ get; set; }

			[DisplayInputField("ExplanationBottom")]
			public string ExplanationBottom				{ get; set; }

			[DisplayInputField("EndScreenText")]
			public string EndScreenText					{ get; set; }

		}
		#endregion
	}
}
