using System;
using System.Collections.Generic;
using BGC.Parameters;
using BGC.Scripting;
using BGC.UI.Panels;
using BGC.Utility;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;

namespace Cognitive.MatrixReasoning
{
	/// <summary>
	/// Matrix reasoning task, the entry point of MatrixReasoningTaskScene. Each item shows its 3×3
	/// matrix and its 8 choices; a tap selects a choice and Next answers with it (with none selected,
	/// no answer). A practice item then shows the right choice green (and a wrong one red) until Next
	/// is pressed again. The test items run against the stage's time limit, whose end closes the test.
	/// Items go to the "MatrixReasoningLog" log, the summary to the battery log.
	/// </summary>
	public class MatrixReasoningEngine : ModePanel, IBatteryStageEntryPoint
	{
		/// <summary>
		/// The problem form. Its named forms are not in the fragment; the assets tell forms 11 to
		/// 20 apart by number.
		/// </summary>
		public enum ProblemSet
		{
		}

		private const float SquareSize = 178f;

		[SerializeField] private MatrixReasoningAssets assets;
		[SerializeField] private MatrixPanel matrixPanel;
		[SerializeField] private MatrixPanel choicePanel;
		[SerializeField] private GameObject matrixButtonPrefab;
		[SerializeField] private CoreTutorial.GeneralTutorialSceneObjectSource tutorialSceneObjectSource;
		[SerializeField] private AssessmentTimer timer;
		[SerializeField] private Text itemText;
		[SerializeField] private Button nextButton;

		private GlobalRuntimeContext scriptContext;
		private Action<FinishBatteryStageParams> finishCallback;
		private MatrixReasoningStageInfo stageInfo;
		private GeneralPartLog log;
		private List<int> trials;
		private int trialIndex;
		private int selection;
		private bool showingPractice;
		private double startTime;
		private float itemStart;
		private int correct, wrong, noAnswer;

		private void Awake()
		{
			nextButton.onClick.AddListener(Next);
		}

		public override void FocusAcquired()
		{
		}

		public override void FocusLost()
		{
			timer.KillTimer();
		}

		public void Setup(Guid contextId, GlobalRuntimeContext scriptContext, Action<FinishBatteryStageParams> finishCallback)
		{
			this.scriptContext = scriptContext;
			this.finishCallback = finishCallback;
		}

		public void SetBootstrapper(GeneralTaskBootstrapper bootstrapper)
		{
		}

		public void BeginTask(GeneralBatteryStageInfo baseStageInfo)
		{
			stageInfo = (MatrixReasoningStageInfo)baseStageInfo;
			assets.PrepareTestData(stageInfo.TaskData, stageInfo.AssetListFile, stageInfo.CustomTrialData, (ProblemSet)stageInfo.FormNumber);
			trials = assets.GetCustomTrialList();
			matrixPanel.PreparePanel(3, 3, SquareSize, false, null, tutorialSceneObjectSource, "MatrixRow");
			choicePanel.PreparePanel(2, 4, SquareSize, true, matrixButtonPrefab, tutorialSceneObjectSource, "ChoiceRow");
			choicePanel.SetUpButtons(this);

			log = LogManager.CreateGeneralLog("MatrixReasoningLog", stageInfo.Serialize(), scriptContext.Serialize());
			log.LogJsonObject(new JsonObject { { "Event", "Start" }, { "t", Epoch.Time } });
			startTime = Epoch.Time;
			correct = wrong = noAnswer = 0;
			trialIndex = -1;
			nextButton.interactable = true;
			NextItem();
		}

		/// <summary>
		/// A choice button of the panel was tapped.
		/// </summary>
		public void SelectChoice(int choiceIndex)
		{
			if (showingPractice)
			{
				return;
			}
			selection = choiceIndex;
			choicePanel.UpdateSelection(choiceIndex);
		}

		private bool IsPractice => trialIndex < stageInfo.PracticeItems;

		private void NextItem()
		{
			trialIndex++;
			selection = -1;
			choicePanel.UpdateSelection(-1);
			if (trialIndex >= trials.Count)
			{
				Finish(false);
				return;
			}
			if (trialIndex == stageInfo.PracticeItems)
			{
				timer.StartTimer((float)stageInfo.TimeLimit, () => Finish(true));
			}

			int trial = trials[trialIndex];
			for (int row = 0; row < 3; row++)
			{
				for (int column = 0; column < 3; column++)
				{
					matrixPanel.SetImage(row, column, assets.GetSprite(trial, column, row), (ProblemSet)stageInfo.FormNumber);
				}
			}
			for (int choice = 0; choice < 8; choice++)
			{
				choicePanel.SetImage(choice / 4, choice % 4, assets.GetChoiceSprite(trial, choice), (ProblemSet)stageInfo.FormNumber);
			}
			itemText.text = IsPractice ? "Practice" : $"Item {trialIndex - stageInfo.PracticeItems + 1} of {trials.Count - stageInfo.PracticeItems}";
			itemStart = Time.time;
		}

		private void Next()
		{
			if (showingPractice)
			{
				showingPractice = false;
				NextItem();
				return;
			}

			int trial = trials[trialIndex];
			int answer = assets.GetAnswerIndex(trial);
			log.LogJsonObject(new JsonObject
			{
				{ "Event", "Trial" },
				{ "Item", trial },
				{ "Practice", IsPractice },
				{ "Answer", answer },
				{ "Choice", selection },
				{ "Correct", selection == answer },
				{ "RT", Time.time - itemStart }
			});
			if (IsPractice)
			{
				showingPractice = true;
				choicePanel.PracticeHighlight(answer, selection == answer ? -1 : selection);
				return;
			}
			if (selection < 0) noAnswer++;
			else if (selection == answer) correct++;
			else wrong++;
			NextItem();
		}

		/// <summary>
		/// Ends the test: at its last item, or when the time limit runs out (the items not answered
		/// count as not reached).
		/// </summary>
		private void Finish(bool timeUp)
		{
			nextButton.interactable = false;
			timer.KillTimer();
			int items = Math.Max(0, trials.Count - stageInfo.PracticeItems);
			log.LogJsonObject(new JsonObject { { "Event", timeUp ? "TimeUp" : "End" }, { "t", Epoch.Time } });
			LogManager.GetBatteryLog().LogJsonObject("MatrixReasoning", startTime, new JsonObject
			{
				{ "Items", items },
				{ "Correct", correct },
				{ "Wrong", wrong },
				{ "NoAnswer", noAnswer },
				{ "NotReached", items - correct - wrong - noAnswer },
				{ "TimeUp", timeUp }
			});
			finishCallback(new FinishBatteryStageParams { Sender = this, IsAborting = false });
		}
	}
}
