/*
 * Sizes a canvas to the camera view at a set distance and places the left and right obstacles at
 * its edges. As the object nears the camera it slows the level speed. When it reaches the set
 * distance it stops, fades the canvas in and fires OnReachedDistance. checkDistance makes that
 * arrival fire only once, until ResetPosition moves the object back and arms the check again.
 */
using GamifiedRunnerTask;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class ForagingObstacle : MonoBehaviour
{
    #region VARIABLES
    [SerializeField]
    private float distanceFromCamera = 3f;

    [SerializeField]
    private Camera gameCamera;

    [SerializeField]
    private RectTransform canvasRect;

    [SerializeField]
    private RectTransform mask;

    [SerializeField]
    GamifiedRunnerTaskResponseElementsDirection leftObstacle;

    [SerializeField]
    GamifiedRunnerTaskResponseElementsDirection rightObstacle;

    public UnityEvent OnReachedDistance = new();

    [SerializeField]
    AnimationCurve stopCurve;

    float distanceToStop;
    [SerializeField]
    float slowDownDuration = 2f;

    bool checkDistance = true;

    [SerializeField]
    CanvasGroup canvasGroup;
    #endregion


    // Start is called before the first frame update
    private void Start()
    {
        // This is the visible frustum height at distanceFromCamera, so the canvas exactly fills
        // the view there.
        float height = 2 * Mathf.Tan(gameCamera.fieldOfView * 0.5f * Mathf.Deg2Rad) * distanceFromCamera;
        float width = height * gameCamera.aspect;

        canvasRect.sizeDelta = new Vector2(width, height);

        leftObstacle.transform.localPosition = new Vector3(-width / 2, 0, 0);
        rightObstacle.transform.localPosition = new Vector3(width / 2, 0, 0);

        // With slowDownDuration 2 and distanceFromCamera 3, braking begins at distance 23.
        distanceToStop = 10 * slowDownDuration;
        distanceToStop += distanceFromCamera;

        canvasGroup.alpha = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //Constantly checks the object distance from the camera when the game starts. 
        
        if (!checkDistance) return;

        var dist = Vector3.Distance(transform.position, gameCamera.transform.position);

        if(dist <= distanceToStop)
        {
            // The curve is sampled from 0 at the braking start toward 1 near the camera. For
            // example, at distance 3 of 23 it reads the curve at 1 - 3/23 ≈ 0.87 and scales that
            // by 10.
            MMSingleton<LevelManager>.Instance.SetSpeed(10 * stopCurve.Evaluate(1f - dist / distanceToStop));

            if (dist <= distanceFromCamera)
            {
                // Clearing the flag first keeps the stop, fade and event from repeating on later
                // frames.
                checkDistance = false;
                MMSingleton<LevelManager>.Instance.SetSpeed(0);

                StartCoroutine(FadeCanvas(true));

                OnReachedDistance.Invoke();

                Debug.Log("Reached distance");
            }
        }
    }

    public void ResetPosition(float distance)
    {
        checkDistance = true;
        Vector3 pos = transform.position;
        // Only z changes, so the obstacle keeps its x and y.
        pos.z = distance;

        transform.position = pos;
        canvasGroup.alpha = 0;
        ResetVisuals();
        
    }

    public void SetCanvasScale(float safeZone)
    {
        mask.localScale = Vector3.one * safeZone;
        // The child gets the inverse scale, so it keeps its size while the mask grows. For
        // example, safeZone 2 gives a mask scale of 2 and a child scale of 0.5.
        mask.GetChild(0).localScale = Vector3.one * (1/mask.localScale.x);
    }

    public void ResetVisuals()
    {
        leftObstacle.ResetVisual();
        rightObstacle.ResetVisual();
    }


    public IEnumerator FadeCanvas(bool fadeIn)
    {
        float timer = 0;
        float time = 1;

        while(timer < time)
        {
            timer += Time.deltaTime;


            float pct = (fadeIn) ? timer / time : 1 - timer / time;

            canvasGroup.alpha = pct;
            
            yield return null;
        }

        // The last loop frame can overshoot by up to one deltaTime, so the alpha is set to its
        // exact final value here.
        canvasGroup.alpha = (fadeIn) ? 1 : 0;
    }


    public void SuccessFeedback(bool isCorrect, Transform player)
    {
        leftObstacle.SuccessFeedbackVisual(isCorrect, player);
        rightObstacle.SuccessFeedbackVisual(isCorrect, player);
    }
}
