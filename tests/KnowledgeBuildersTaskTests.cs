/*
 * Plays the knowledge quiz for three rounds on the project's questions file and checks how the
 * level moves, then reruns it on a file holding only level-1 questions. Answer clicks an option
 * and checks its colour, green for right and red for wrong. It then waits for the results panel
 * and goes on to the next question. Start loads the stage and clicks past the instructions, and
 * must come before any Answer.
 */
using System;
using System.IO;
using System.Linq;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KnowledgeBuildersTaskTests
{
    const string Quiz = "KBModePanel/quizManager/";

    static void Answer(int option, Color expected)
    {
        TaskScene.Click(Quiz + "QuizPanel/Qoptions" + option);
        Assert.Equal(expected, Host.InputScript.Find(Quiz + "QuizPanel/Qoptions" + option).GetComponent<Image>().color);
        EngineLoop.RunFor(1.5f);
        TaskScene.Click(Quiz + "ResultsPanel/nextQuestionButton");
        EngineLoop.RunFor(0.1f);
    }

    [Fact]
    public void T22_KnowledgeQuiz_MovesTheLevelOnEachRoundsScoreOverThreeRounds()
    {
        string questions = Path.Combine(Host.Program.RepoRoot(), "src", "Assets", "CoreKnowledgeBuilderTaskScene", "questionsJson.json");
        var scene = Start(questions);

        // Level 1's right answer is option 0, level 2's option 1.
        foreach (int option in new[] { 0, 0, 3, 0, 0 })
        {
            Answer(option, option == 0 ? Color.green : Color.red);
        }
        Assert.Contains("Next Level: Level 2", Host.InputScript.Screen());
        TaskScene.Click(Quiz + "GameOverPanel/nextRoundButton");
        EngineLoop.RunFor(0.1f);
        // Only one right answer of five at level 2 moves the level down.
        foreach (int option in new[] { 1, 0, 0, 0, 2 })
        {
            Answer(option, option == 1 ? Color.green : Color.red);
        }
        Assert.Contains("Down a level", Host.InputScript.Screen());
        TaskScene.Click(Quiz + "GameOverPanel/nextRoundButton");
        EngineLoop.RunFor(0.1f);
        Answer(0, Color.green);   // the last level-1 question ends the third round

        Assert.Contains("You are finished with the task.", Host.InputScript.Screen());
        TaskScene.Click(Quiz + "GameOverPanel/gameOverMenuButton");
        Assert.True(scene.RunUntilFinished(5));
        Assert.False(scene.Finished[0].IsAborting);

        // Question data whose top level is 1: passing it keeps the level, and the next round starts.
        string levelOne = Path.Combine(Path.GetTempPath(), "kb-level1-" + Guid.NewGuid().ToString("N") + ".json");
        // Keeps only questions whose level is 1, so a passed round has no higher level to move to.
        File.WriteAllText(levelOne, new JsonArray(JsonValue.Parse(File.ReadAllText(questions)).AsJsonArray.Where(q => q["level"].AsString == "1")).ToString());
        Start(levelOne);
        for (int i = 0; i < 5; i++)
        {
            Answer(0, Color.green);
        }
        Assert.Contains("You will remain on the same level", Host.InputScript.Screen());
        TaskScene.Click(Quiz + "GameOverPanel/nextRoundButton");
        EngineLoop.RunFor(0.1f);
        // Shows that the next round still draws a further level-1 question.
        Answer(0, Color.green);   // the sixth level-1 question
    }

    static TaskScene Start(string questions)
    {
        var scene = new TaskScene(TaskScene.StageInfo<KBStageInfo>(s => s.QuestionsJson.URL = questions));
        EngineLoop.RunFor(1);
        TaskScene.Click(Quiz + "InstructionsPanel/playButton");
        EngineLoop.RunFor(0.1f);
        // A second click on the same play button, after a short run, comes before the first
        // question.
        TaskScene.Click(Quiz + "InstructionsPanel/playButton");
        EngineLoop.RunFor(0.1f);
        return scene;
    }
}
