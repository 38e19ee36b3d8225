/*
 * Runs a multiple-choice quiz in rounds, after a short instruction sequence. Update acts as a
 * small state machine driven by a flag that the play button sets. The last step calls StartGame,
 * which groups the JSON questions into per-level lists. GenerateQuestion picks a random question
 * from the current level, and SetAnswers fills the answer buttons. The public correct and wrong
 * methods remove that question from its list, then show a result screen after a one-second pause.
 * NextQuestion continues the round. GameOver ends the round after questionsLimit questions or when
 * the level runs out, and moves currentDifficulty up, down or keeps it from the score fraction;
 * NextRound resets the per-round counters.
 */
using BGC.Audio;
using BGC.Scripting;
using BGC.UI.Panels;
using LightJson;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SB = System.Text.StringBuilder;
using TMPro;
using UnityEngine.Events;

public class QuizManager : ModePanel
{
    public enum Instructions
    {
        Greeting,
        HowToPlay,
        HowToPlay2,
        Start,
        MAX
    }

    public Texture KBImage;

    /// <summary>
    /// Answer buttons; each needs a Button, an Image, an AnswerScript and a Text on child 0.
    /// SetAnswers indexes the four-entry answer array by button index, so at most four buttons fit.
    /// </summary>
    [SerializeField] private GameObject[] Qoptions;
    public int currentQuestion;
    public Text QuestionText;
    public Text ScoreText;
    private int TotalQ = 0;
    public int score;
    /// <summary>
    /// Caps the questions per round and is also the denominator of the round's score fraction in
    /// GameOver.
    /// </summary>
    public int questionsLimit = 5;

    public int currentLevel = 1;
    private int totalRounds = 3;
    private int currentRound = 1;

    /// <summary>
    /// Level number mapped to the questions still unasked at that level. Answered questions are
    /// removed, so later rounds at the same level draw from a smaller pool.
    /// </summary>
    private IDictionary<int, List<QandA>> questions = new Dictionary<int, List<QandA>>();
    /// <summary>
    /// StartGame reads questions[1] straight away, so the JSON must contain at least one level-1
    /// question or the dictionary lookup throws.
    /// </summary>
    private int currentDifficulty = 1;

    public Stimuli.KBStageInfo baseStageInfo;
    private string zipPath;

    [SerializeField]
    Button nextRoundButton;

    public GameObject QuizPanel;
    public GameObject GameOverPanel;
    public GameObject InstructionsPanel;

    [SerializeField]
    GameObject ResultsPanel;
    [SerializeField]
    Image questionImage;

    JsonArray questionJson;
    bool isCorrect;
    string correctAnswerText;
    string localFactsText;
    bool nextQuestion;

    [SerializeField]
    Button playButton;
    [SerializeField]
    TMP_Text menuButton;
    [SerializeField]
    TMP_Text instructionsMenuButton;

    [SerializeField]
    TMP_Text instructionsText;
    [SerializeField]
    TMP_Text roundsText;
    [SerializeField]
    TMP_Text correctText;
    [SerializeField]
    TMP_Text answerText;
    [SerializeField]
    TMP_Text factsText;

    [SerializeField]
    GameObject answerTextContainer;
    [SerializeField]
    GameObject factsTextContainer;

    public int questionsAsked;
    public int roundCnt;

    private static Color buttonColor = new Color(0.1f, 0.65f, 1.61f, 1f);
    private Sprite[] images;

    private Instructions currentInstruction;

    private bool nextButtonClicked;

    /// <summary>
    /// With a null stage info, questionJson stays unset and StartGame has nothing to iterate.
    /// </summary>
    public void BeginTask(Stimuli.KBStageInfo baseStageInfo)
    {
        this.baseStageInfo = baseStageInfo;

        instructionsMenuButton.text = "Quit";
        if (baseStageInfo != null)
        {
            questionJson = baseStageInfo.QuestionsJson.ProcessedData.AsJsonArray;
        }
    }

    void Start()
    {
        QuizPanel.SetActive(false);
        GameOverPanel.SetActive(false);
        ResultsPanel.SetActive(false);
        InstructionsPanel.SetActive(true);

        currentInstruction = Instructions.Greeting;
        questionsAsked = 0;
        // The listener only raises a flag; Update consumes it on the next frame.
        playButton.onClick.AddListener(NextButtonClicked);
        InstructionStateEnter();
    }

    /// <summary>
    /// On the first frame, Greeting shows its text without waiting for a click and moves on to
    /// HowToPlay. Each later step acts only when the flag is set and clears it, so one click
    /// advances exactly one step.
    /// </summary>
    void Update()
    {
        if(currentInstruction == Instructions.Greeting)
        {
            nextButtonClicked = false;
            instructionsText.text = "Welcome to Knowledge Builders!\n"
                + "Press next to learn how to play.";
            currentInstruction = Instructions.HowToPlay;
        }

        if(nextButtonClicked && currentInstruction == Instructions.HowToPlay)
        {
            nextButtonClicked = false;
            instructionsText.text = "You will be asked questions from different categories such as Vocabulary,"
                + "Science or Geography.\n You will always be presented with a question and 4 answer alternatives. "
                +"\n Select one of the options.";
            playButton.GetComponentInChildren<TMP_Text>().text = "Loading...";
            playButton.interactable = false;
            currentInstruction = Instructions.HowToPlay2;
            // Images are loaded here, before StartGame, because GenerateQuestion indexes this
            // array for questions that have a picture.
            images = Stimuli.KnowledgeBuilder.KnowledgeBuilderLibrary.Instance.GetKnowledgeBuilderStimuli();
            
            playButton.GetComponentInChildren<TMP_Text>().text = "Play";
            playButton.interactable = true;
        }

        if (nextButtonClicked && currentInstruction == Instructions.HowToPlay2)
        {
            nextButtonClicked = false;
            StartGame();
            InstructionsPanel.SetActive(false);
            QuizPanel.SetActive(true);
        }
    }

    void InstructionStateEnter()
    {
        currentInstruction = Instructions.Greeting;
        instructionsMenuButton.text = "Quit";

    }
    
    void NextButtonClicked()
    {
        nextButtonClicked = true;
    }

    /// <summary>
    /// The level is read as a string and parsed, and entries whose level is not an integer are
    /// skipped. Because entries are appended to existing lists, calling this twice would duplicate
    /// questions; Update calls it once.
    /// </summary>
    void StartGame()
    {
        foreach (var q in questionJson)
        {
            var options = new string[]
                { q["a"].AsString,
                q["b"].AsString,
                q["c"].AsString,
                q["d"].AsString
            };
            int level;
            var success = int.TryParse(q["level"].AsString, out level);
            if (success)
            {
                if (questions.ContainsKey(level))
                {
                    questions[level].Add(new QandA(q["question"].AsString, options,
                        getMapping(q["correct"].AsString), q["facts"].AsString, q["picture number"].AsInteger));
                }
                else
                {
                    var newlist = new List<QandA>();
                    newlist.Add(new QandA(q["question"].AsString, options, getMapping(q["correct"].AsString), q["facts"].AsString, q["picture number"].AsInteger));

                    questions.Add(level, newlist);
                }
            }
        }

        TotalQ = questions[currentDifficulty].Count;
        GameOverPanel.SetActive(false);
        QuizPanel.SetActive(true);
        GenerateQuestion();
    }

    /// <summary>
    /// Case-sensitive: "a"→0, "b"→1, "c"→2, and anything else, including "d", an empty string or a
    /// typo, gives 3.
    /// </summary>
    public int getMapping(string s)
    {
        if (s.Equals("a"))
        {
            return 0;
        }
        else if (s.Equals("b"))
        {
            return 1;
        }
        else if (s.Equals("c"))
        {
            return 2;
        }

        return 3;
    }

    /// <summary>
    /// Buttons are re-enabled and recoloured for the next round, and the round counter moves on.
    /// After the third round, currentRound equals totalRounds + 1 and the finish message replaces
    /// the level change.
    /// </summary>
    void GameOver()
    {
        for (int i = 0; i < Qoptions.Length; i++)
        {
            Qoptions[i].transform.GetComponent<Button>().interactable = true;
            Qoptions[i].GetComponent<Image>().color = buttonColor;
        }
        QuizPanel.SetActive(false);
        GameOverPanel.SetActive(true);
        currentRound += 1;
        // Dividing by 1.0 avoids integer division. With a limit of 5, a score of 4 gives 0.8,
        // which goes up a level only if the next level exists. A score of 2 gives 0.4, which drops
        // from level 2 to level 1, while level 1 never drops. The divisor is questionsLimit even
        // when the level ran out of questions early.
        var per = score / (1.0 * questionsLimit);

        if (currentRound == (totalRounds + 1))
        {
            nextRoundButton.gameObject.SetActive(false);
            menuButton.text = "Continue";
            ScoreText.text = "You are finished with the task.";
        }
        else
        {

            roundsText.text = $"Round {currentRound} of {totalRounds}";
            if (per >= 0.8 && questions.ContainsKey(currentDifficulty + 1))
            {
                currentDifficulty += 1;
                ScoreText.text = "You have passed this level;\n Next Level: Level " + currentDifficulty;
            }
            else if (per >= 0.5 || currentDifficulty == 1)
            {
                ScoreText.text = "You will remain on the same level";
            }
            else
            {
                ScoreText.text = "You have failed this level;\nDown a level";
                if (currentDifficulty > 1)
                    currentDifficulty -= 1;
            }
            SetMenuButton();
        }
        
    }

    void SetMenuButton()
    {
        menuButton.text = "Quit";
    }

    /// <summary>
    /// currentQuestion must still index the question on screen, so removal relies on
    /// GenerateQuestion having set it and on currentDifficulty being unchanged since.
    /// </summary>
    public void correct()
    {
        score++;
        questions[currentDifficulty].RemoveAt(currentQuestion);
        isCorrect = true;
        StartCoroutine(WaitForNext());
    }

    public void wrong()
    {
        for (int i = 0; i < Qoptions.Length; i++)
        {
            // The correct button is marked before the pause, so the player sees it while the
            // buttons are locked.
            if (Qoptions[i].GetComponent<AnswerScript>().isCorrect)
            {
                Qoptions[i].GetComponent<Image>().color = Color.blue;
            }
        }
        isCorrect = false;
        questions[currentDifficulty].RemoveAt(currentQuestion);

        StartCoroutine(WaitForNext());
    }

    /// <summary>
    /// All buttons are disabled first so that no second answer, which would remove another
    /// question, can come in during the one-second wait.
    /// </summary>
    IEnumerator WaitForNext()
    {
        for (int i = 0; i < Qoptions.Length; i++)
        {
            Qoptions[i].transform.GetComponent<Button>().interactable = false;
        }
        yield return new WaitForSeconds(1);
        questionImage.gameObject.SetActive(false);
        ResultScreen();
    }

    void ResultScreen()
    {
        QuizPanel.SetActive(false);
        ResultsPanel.SetActive(true);
        nextQuestion = false;

        if (isCorrect)
        {
            correctText.text = "That was correct!";

        }
        else
        {
            correctText.text = "That was unfortunately incorrect...";
            // The answer line is only turned on for wrong answers; NextQuestion hides both
            // containers again.
            answerTextContainer.SetActive(true);
            answerText.text = "The correct answer is: " + correctAnswerText;
        }

        if (localFactsText != "")
        {
            factsTextContainer.SetActive(true);
            factsText.text = localFactsText;
        }
    }

    public void NextQuestion()
    {
        answerTextContainer.SetActive(false);
        factsTextContainer.SetActive(false);
        ResultsPanel.SetActive(false);
        QuizPanel.SetActive(true);
        GenerateQuestion();
    }

    void SetAnswers()
    {
        List<QandA> localQuestions = questions[currentDifficulty];
        for (int i = 0; i < Qoptions.Length; i++)
        {
            Qoptions[i].GetComponent<AnswerScript>().isCorrect = false;
            Qoptions[i].transform.GetChild(0).GetComponent<Text>().text = localQuestions[currentQuestion].Answer[i];
            Qoptions[i].GetComponent<Image>().color = buttonColor;

            if (localQuestions[currentQuestion].CorrectAnswer == i)
            {
                Qoptions[i].GetComponent<AnswerScript>().isCorrect = true;
                correctAnswerText = Qoptions[i].transform.GetChild(0).GetComponent<Text>().text;
            }
            Qoptions[i].transform.GetComponent<Button>().interactable = true;
        }
    }
    
    void GenerateQuestion()
    {
        questionImage.gameObject.SetActive(false);
        var localQuestions = questions[currentDifficulty];
        // A round ends when either the level's list is empty or questionsLimit questions have been
        // asked this round.
        if (localQuestions.Count > 0 && questionsAsked < questionsLimit )
        {
            questionsAsked += 1;
            // The integer Random.Range excludes its upper bound, so the index is always within the
            // list.
            currentQuestion = UnityEngine.Random.Range(0, localQuestions.Count);
            QuestionText.text = localQuestions[currentQuestion].Question;
            // A picture number of 0 means no image; any other value indexes the loaded images
            // array directly.
            if (localQuestions[currentQuestion].pictureNumber != 0)
            {
                Debug.Log(localQuestions[currentQuestion].pictureNumber);
                Debug.Log(images.Length);
                questionImage.gameObject.SetActive(true);
                questionImage.sprite = images[localQuestions[currentQuestion].pictureNumber];
            }

            localFactsText = "";
            // Facts are shown only when they contain at least one letter, so blank or
            // punctuation-only facts are dropped.
            if (localQuestions[currentQuestion].factMessage.Any(x => char.IsLetter(x)))
            {
                localFactsText = localQuestions[currentQuestion].factMessage;
            }

            SetAnswers();
        }
        else
        {
            Debug.Log("End of Round");
            GameOver();
        }
    }

    /// <summary>
    /// Score and question count reset for the round, while currentDifficulty keeps the value
    /// GameOver chose.
    /// </summary>
    public void NextRound()
    {
        GameOverPanel.SetActive(false);
        QuizPanel.SetActive(true);
        questionsAsked = 0;
        score = 0;
        GenerateQuestion();
    }

    public override void FocusAcquired()
    {
    }

    
    public override void FocusLost()
    {
    }
}
