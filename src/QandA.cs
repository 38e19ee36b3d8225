/// <summary>
/// One quiz question of the QuizManager: the question, its four answers, the index of the right
/// one, the fact shown after it, and its picture number (0 for none).
/// </summary>
public class QandA
{
    public string Question;
    public string[] Answer;
    public int CorrectAnswer;
    public string factMessage;
    public int pictureNumber;

    public QandA(string question, string[] answer, int correctAnswer, string factMessage, int pictureNumber)
    {
        Question = question;
        Answer = answer;
        CorrectAnswer = correctAnswer;
        this.factMessage = factMessage;
        this.pictureNumber = pictureNumber;
    }
}
