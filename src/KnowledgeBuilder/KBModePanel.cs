/*
 * Builds the quiz scene's hierarchy at run time and then starts the quiz. BindScene finds the
 * scene's objects by path under the QuizManager's transform and moves them into their panels. It
 * then adds the components the answer options need and hooks every button to the QuizManager or to
 * the battery. The moves run in order because later paths, such as
 * "ResultsPanel/answerTextContainer", only resolve after earlier moves have nested those objects.
 */
using BGC.UI.Panels;
using Stimuli;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace KnowledgeBuilder
{
    /// <summary>
    /// Panel of KnowledgeBuildersScene. BeginTask hands the stage to the scene's QuizManager, after
    /// putting the quiz's objects into its four panels and making the button bindings the scene
    /// holds: each answer option calls its AnswerScript, the result screen's Next button asks the
    /// next question, the round screen's button starts the next round, and the menu buttons end the
    /// stage: "Continue" (after the last round) advances the battery, "Quit" aborts it.
    /// </summary>
    public class KBModePanel : ModePanel
    {
        [SerializeField] private QuizManager quizManager;
        [SerializeField] private Button nextQuestionButton;
        [SerializeField] private Button gameOverMenuButton;
        [SerializeField] private Button instructionsQuitButton;

        /// <summary>
        /// Binding runs first so the objects and listeners are in place when QuizManager gets the
        /// stage.
        /// </summary>
        public void BeginTask(KBStageInfo stageInfo)
        {
            BindScene();
            quizManager.BeginTask(stageInfo);
        }

        private void BindScene()
        {
            // The containers get their texts before the ResultsPanel takes the containers, so each
            // text moves along with its container.
            Put("answerTextContainer", "answerText");
            Put("factsTextContainer", "factsText");
            Put("InstructionsPanel", "instructionsText", "playButton");
            Put("QuizPanel", "QuestionText", "questionImage", "Qoptions0", "Qoptions1", "Qoptions2", "Qoptions3");
            Put("ResultsPanel", "correctText", "answerTextContainer", "factsTextContainer");
            Put("GameOverPanel", "roundsText", "ScoreText", "nextRoundButton");
            Put(Quiz("ResultsPanel"), nextQuestionButton.transform);
            Put(Quiz("GameOverPanel"), gameOverMenuButton.transform);
            Put(Quiz("InstructionsPanel"), instructionsQuitButton.transform);
            // "menuButton" is still a direct child of the QuizManager at this point; it becomes a
            // child of the button just placed in GameOverPanel.
            Put(gameOverMenuButton.transform, Quiz("menuButton"));
            Put(instructionsQuitButton.transform, Quiz("instructionsMenuButton"));
            Put(Quiz("InstructionsPanel/playButton"), new GameObject("label", typeof(TextMeshProUGUI)).transform);
            nextQuestionButton.GetComponentInChildren<Text>(true).text = "Next";
            Quiz("ResultsPanel/answerTextContainer").gameObject.SetActive(false);
            Quiz("ResultsPanel/factsTextContainer").gameObject.SetActive(false);

            // Each of Qoptions0 to Qoptions3 gets an Image, a child Text, an AnswerScript pointing
            // to quizManager, and a Button whose click calls that script's Answer.
            for (int i = 0; i < 4; i++)
            {
                GameObject option = Quiz("QuizPanel/Qoptions" + i).gameObject;
                option.AddComponent<Image>();
                Put(option.transform, new GameObject("Text", typeof(Text)).transform);
                AnswerScript answer = option.AddComponent<AnswerScript>();
                answer.quizManager = quizManager;
                option.AddComponent<Button>().onClick.AddListener(answer.Answer);
            }
            nextQuestionButton.onClick.AddListener(quizManager.NextQuestion);
            Quiz("GameOverPanel/nextRoundButton").GetComponent<Button>().onClick.AddListener(quizManager.NextRound);
            // The label is read at click time, so only the text "Continue" advances the battery;
            // any other label aborts it.
            gameOverMenuButton.onClick.AddListener(() => Finish(gameOverMenuButton.GetComponentInChildren<TMP_Text>(true).text == "Continue"));
            instructionsQuitButton.onClick.AddListener(() => Finish(false));
        }

        private Transform Quiz(string path) => quizManager.transform.Find(path);

        private void Put(string panel, params string[] children)
        {
            foreach (string child in children)
            {
                Put(Quiz(panel), Quiz(child));
            }
        }

        /// <summary>
        /// With worldPositionStays false, the child keeps its local position and scale, so it is
        /// laid out relative to its new parent.
        /// </summary>
        private static void Put(Transform parent, Transform child) => child.SetParent(parent, false);

        private static void Finish(bool completed)
        {
            if (completed)
            {
                BatteryManager.AdvanceBatteryStage();
            }
            else
            {
                BatteryManager.AbortBattery();
            }
        }

        public override void FocusAcquired()
        {
        }

        public override void FocusLost()
        {
        }
    }
}
