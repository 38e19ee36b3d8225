/*
 * Serializable question record holding the text, the answer options, the correct option as an int,
 * a picture number and a fact message, all set by the constructor.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[System.Serializable]
public class QandA
{
    public string Question;
    public string[] Answer;
    public int CorrectAnswer;
    public int pictureNumber;
    public string factMessage;

    public QandA(string Question, string[] Answer, int CorrectAnswer, string factMessage, int pictureNumber)
    {
        this.Question = Question;
        this.Answer = Answer;
        this.CorrectAnswer = CorrectAnswer;
        this.factMessage = factMessage;
        this.pictureNumber = pictureNumber;
    }
}
