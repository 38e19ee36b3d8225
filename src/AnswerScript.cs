/*
 * Handles a click on one quiz answer button. It tints the button's Image green or red according to
 * isCorrect and reports the result to the assigned QuizManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerScript : MonoBehaviour
{
    public bool isCorrect = false;
    public QuizManager quizManager;
    public Color startColor;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Answer()
    {
        if (isCorrect)
        {
            // Needs an Image component on the same GameObject as this script.
            GetComponent<Image>().color = Color.green;
            Debug.Log("Correct Answer");
            quizManager.correct();
        }
        else
        {
            GetComponent<Image>().color = Color.red;
            Debug.Log("Wrong Answer");
            quizManager.wrong();
        }
    }
}
