/*
 * Moves a screen-space box to follow a normalized eye-tracker position and shows that position as
 * text. It can also run in a "pretty mode" that hides the box and text and shows two circles
 * instead. UpdateTrackerBoxPosition is the per-sample entry point and moves the box's
 * RectTransform. In pretty mode it also snaps the main circle onto the box, while Update eases the
 * secondary circle toward the main one. Start must run first so that the component references,
 * colors and camera are filled in, and it applies the serialized mode.
 */
using BGC.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EyeTrackerBox : MonoBehaviour
{
    /// <summary>
    /// Visual mode flag; TogglePrettyMode keeps the circles and the box/text visibility in step
    /// with it.
    /// </summary>
    [SerializeField] private bool prettyMode;

    [SerializeField] private TMP_Text _positionText;
    /// <summary>
    /// Second text that mirrors _positionText and takes its own colors in ActivateBox and
    /// DeactivateBox.
    /// </summary>
    [SerializeField] private TMP_Text _eyeTrackerBoxInfo;
    [SerializeField] private Image _boxImage;
    [SerializeField] private RectTransform _rectTransform;
    

    public GameObject mainTrackerCircle;
    public RectTransform mainTackerCircleRectTransform;
    public GameObject secondaryTrackerCircle;
    private Camera _camera;

    public Color activeColor;
    public Color inactiveColor = Color.clear;

    /// <summary>
    /// Fills missing box, text and image references from this object and its children; the two
    /// circle references are never looked up and must be assigned. activeColor is overwritten by
    /// the image's current color, so any inspector value is replaced.
    /// </summary>
    public void Start()
    {
        if (_rectTransform == null)
        {
            _rectTransform = GetComponent<RectTransform>();
        }

        if (_positionText == null)
        {
            _positionText = GetComponentInChildren<TMP_Text>();
        }

        if (_boxImage == null)
        {
            _boxImage = GetComponent<Image>();
        }

        activeColor = _boxImage.color;
        inactiveColor = Color.clear;
        
        _camera = Camera.main;
        
        TogglePrettyMode(prettyMode);
    }

    public void Update()
    {
        if (!prettyMode) return;
        LerpSecondaryCircle();
    }

    public bool IsPrettyMode()
    {
        return prettyMode;
    }

    /// <summary>
    /// Pretty mode shows both circles and hides the box image and position text, turning both the
    /// text object and the component off; the other mode does the reverse.
    /// </summary>
    public void TogglePrettyMode(bool PrettyMode)
    {
        prettyMode = PrettyMode;

        if (prettyMode)
        {
            mainTrackerCircle.gameObject.SetActive(true);
            secondaryTrackerCircle.gameObject.SetActive(true);

            _boxImage.enabled = false;
            _positionText.gameObject.SetActive(false);
            _positionText.enabled = false;
        }
        else
        {
            mainTrackerCircle.gameObject.SetActive(false);
            secondaryTrackerCircle.gameObject.SetActive(false);

            _boxImage.enabled = true;
            _positionText.gameObject.SetActive(true);
            _positionText.enabled = true;
        }
    }

    /// <summary>
    /// Speed grows as the gap closes: the gap is clamped to 0..200 and remapped to 0..10, then
    /// turned into 2 + e^(d/4). A gap of 200 gives d=0, a factor of 3 and 600 units/s. A gap of 0
    /// gives d=10, a factor of about 14.18 and about 2837 units/s.
    /// </summary>
    public void LerpSecondaryCircle()
    {
        //Smooth and adaptive lerp speed

        //Base speed of the secondary circle
        float speedLerp = 200;
        //Calculate distance between both UI objects
        var distance = Vector3.Distance(secondaryTrackerCircle.transform.position,
            mainTackerCircleRectTransform.transform.position);
        distance = Mathf.Clamp(distance, 0, 200);
        distance = RemapValue(distance, 200, 0, 10, 0);
        distance = 2 + Mathf.Pow(2.7182817f, distance / 4);
        speedLerp *= distance;

        secondaryTrackerCircle.transform.position = Vector3.MoveTowards(secondaryTrackerCircle.transform.position,
            mainTackerCircleRectTransform.transform.position, Time.deltaTime * speedLerp);

        // Scale is 0.08 times that factor, so it runs from about 0.24 when far apart to about 1.13
        // when overlapping.
        secondaryTrackerCircle.transform.localScale =
            Vector3.one * 0.8f * RemapValue(distance, 10, 0, 1, 0);
    }


    /// <summary>
    /// Linear rescale; oldMin is not subtracted, so it acts as a true remap only when oldMin is 0,
    /// as in every call here (e.g. 100 on 0..200 to 0..10 gives 5).
    /// </summary>
    float RemapValue(float oldValue, float oldMax, float oldMin, float newMax, float newMin)
    {
        return newMin + ((newMax - newMin) / (oldMax - oldMin) * oldValue);
    }

    /// <summary>
    /// Snaps the main circle onto the box's current position; the secondary circle catches up in
    /// Update.
    /// </summary>
    public void UpdatePrettyModeElements()
    {
        //Put main ui circle in X and Y of the actual raw position from box
        mainTrackerCircle.transform.position = _rectTransform.position;
        var directionVector = (Vector2)secondaryTrackerCircle.transform.position - (Vector2)_rectTransform.position;

        //Get direction vector of circle seconary -> circle main
        var direction = directionVector.normalized;


        //Modify direction vector to go inside the box given the distance of both circles
        var maxSize = mainTackerCircleRectTransform.rect.size.x / 2;
        var normalDirection = (Vector2)secondaryTrackerCircle.transform.position - (Vector2)_rectTransform.position;
        normalDirection = normalDirection.normalized;
        var distanceBetweenPoints = normalDirection.magnitude; //Calculate magnitude of normalized vector
        distanceBetweenPoints = Mathf.Clamp(distanceBetweenPoints, 0, 400);
        distanceBetweenPoints = RemapValue(distanceBetweenPoints, 400, 0, 1, 0);
        distanceBetweenPoints *= (mainTackerCircleRectTransform.rect.size.x / 2);
        maxSize *= distanceBetweenPoints;
        direction *= maxSize;
    }

    /// <summary>
    /// trackerPosition is in viewport units; y is flipped so that 0 lands at the top of the screen.
    /// Within 10 pixels the box creeps at 2 units per second to damp jitter; farther away it jumps
    /// straight to the target.
    /// </summary>
    public void UpdateTrackerBoxPosition(Vector2 trackerPosition)
    {
        if (prettyMode) UpdatePrettyModeElements();
        if (_camera == null) _camera = Camera.main;
        //Get the coordinates
        var realTimeUICoordinates = _camera.ViewportToScreenPoint(
            new Vector3(trackerPosition.x,
                1 - trackerPosition.y, 0));
        // The "0.###" format keeps at most three decimals, e.g. 0.12345 becomes "0.123".
        var xPosition = trackerPosition.x.ToString("0.###");
        var yPosition = trackerPosition.y.ToString("0.###");

        if (Vector2.Distance(_rectTransform.position, realTimeUICoordinates) < 10)
            _rectTransform.position = Vector2.MoveTowards(_rectTransform.position, realTimeUICoordinates,
                2 * (Time.deltaTime));
        else
            _rectTransform.position = new Vector2(realTimeUICoordinates.x, realTimeUICoordinates.y);

        _positionText.text = "(" + xPosition + ", " + yPosition + ")";
        _eyeTrackerBoxInfo.text = _positionText.text;
    }


    public void ActivateBox()
    {
        if (prettyMode)
        {
            mainTrackerCircle.SetActive(true);
            secondaryTrackerCircle.SetActive(true);
        }
        else
        {
            _boxImage.color = activeColor;
        }

        _eyeTrackerBoxInfo.color = Color.white;
        _positionText.color = activeColor;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides by recoloring to inactiveColor (clear after Start) while the GameObject stays active,
    /// unlike ActivateBox, which also activates it.
    /// </summary>
    public void DeactivateBox()
    {
        if (prettyMode)
        {
            mainTrackerCircle.SetActive(false);
            secondaryTrackerCircle.SetActive(false);
        }
        else
        {
            _boxImage.color = inactiveColor;
        }

        _eyeTrackerBoxInfo.color = inactiveColor;
        _positionText.color = inactiveColor;
    }
}
