/*
 * Draws a path as a chain of randomly angled segments and lets a player follow it one segment at a
 * time, revealing it and filtering its audio as they go. Init stores the streams and filters and
 * makes the line fully transparent. DrawLine builds the points in local space and then rotates the
 * object. CheckCollision tests only the segment at currentSegment. ValidateSegment advances that
 * index and redraws the revealed part. Play must come after Init, because it applies the stored
 * filters with the current segment index.
 */
using MoreMountains.Tools;
using System.Linq;
using UnityEngine;

using BGC.Audio;
using Stimuli.Transforms;


public class ForagingLine : MonoBehaviour
{
    #region VARIABLES

    [SerializeField]
    LineRenderer lineRenderer;

    [SerializeField]
    UnityEngine.Color lineColor;

    [SerializeField]
    BGCClipPlayer bGCClipPlayer;

    [SerializeField]
    BGCClipPlayer bGCNoisePlayer;

    IBGCStream stimuli;
    IBGCStream noise;

    ForagingFilter filterStimuli;
    ForagingFilter filterNoise;

    int currentSegment = 0;
    int value;

    public bool IsPlaying => bGCClipPlayer.IsPlaying;


    #endregion

    #region METHODS

    public void Init(float thickness, IBGCStream stimuli, IBGCStream noise, ForagingFilter filterStimuli, ForagingFilter filterNoise, int value, bool useClues)
    {
        this.stimuli = stimuli;
        this.noise = noise;
        this.filterStimuli = filterStimuli;
        this.filterNoise = filterNoise;
        this.value = value;

        lineRenderer.startWidth = thickness;
        lineRenderer.endWidth = thickness;

        
        Gradient gradient = new Gradient();
        // Both alpha keys are 0, so the line stays invisible until ShowClue or DisplayPath
        // replaces the gradient; the color keys set here are reused by those methods.
        gradient.SetKeys(
            new GradientColorKey[] { new GradientColorKey(lineColor, 0.0f), new GradientColorKey(lineColor, 1.0f) },
            new GradientAlphaKey[] { new GradientAlphaKey(0.0f, 0.0f), new GradientAlphaKey(0.0f, 1.0f) }
        );


        lineRenderer.colorGradient = gradient;
    }

    public void ShowClue()
    {
        Gradient gradient = new Gradient();
        // A flat alpha of 0.2 along the whole line shows the full path faintly, while the color
        // keys from Init are kept.
        GradientAlphaKey[] alphaKeys = new GradientAlphaKey[]
        {
            new GradientAlphaKey(0.2f, 0.0f), new GradientAlphaKey(0.2f, 1.0f)
        };
        gradient.SetKeys(
            lineRenderer.colorGradient.colorKeys, alphaKeys
        );

        lineRenderer.colorGradient = gradient;
    }

    /// <summary>
    /// Draw a line in denominated angle, with a starting fixed distance and number of segments
    /// </summary>
    /// <param name="angle"></param>
    /// <param name="safeZone"> The distance at which the line will take off from the canvas.</param>
    /// <param name="segments"></param>
    public void DrawLine(float angle, float coneAngle, float safeZone, int segments)
    {
        // The step size makes the segments reach from safeZone out to the nearest frustum edge
        // along angle, so the path ends about at the screen border.
        float stepSize = CalculateStepSize(safeZone, segments, angle);
        
        lineRenderer.positionCount = segments + 1;

        for(int i = 0; i < segments + 1; i++)
        {
  
            // Each point picks its own direction inside a cone around the local x axis. Because of
            // this, the path wanders, but its overall heading stays near the axis that the
            // rotation below turns to angle.
            float randomAngle = Mathf.Deg2Rad * Random.Range(-coneAngle / 2, coneAngle / 2);

            Vector3 dir = new Vector3(Mathf.Cos(randomAngle), Mathf.Sin(randomAngle), 0).normalized;

            // The first point sits safeZone away from the origin, and each later point is chained
            // one step from the previous one.
            Vector3 p = (i == 0) ? dir * safeZone : lineRenderer.GetPosition(i-1) + dir * stepSize;
            lineRenderer.SetPosition(i, p);
        }

        Vector3[] positions = new Vector3[segments + 1]; 
        lineRenderer.GetPositions(positions);
        
        transform.rotation = Quaternion.Euler(0,0,angle);
    }
    
    public bool CheckCollision()
    {
        // A line with N+1 points has N segments, so once currentSegment reaches N there is nothing
        // left to test and the method returns false.
        if (currentSegment >= lineRenderer.positionCount - 1) return false;

        // The stored points are treated as local to this object, so the rotation applied in
        // DrawLine is included when they are converted to world space.
        Vector3 startPoint  = transform.TransformPoint(lineRenderer.GetPosition(currentSegment));
        Vector3 endPoint    = transform.TransformPoint(lineRenderer.GetPosition(currentSegment + 1));

        Vector3 direction   = (endPoint - startPoint).normalized;
        float dist          = Vector3.Distance(startPoint, endPoint);


        // The ray covers exactly the segment's length, and any collider it meets counts as a hit.
        RaycastHit2D hit = Physics2D.Raycast(startPoint, direction, dist);

        if (hit.collider != null) return true;

        return false;
    }
    
    public bool ValidateSegment()
    {
        currentSegment++;
        DisplayPath();
        // Returns true once the segment just passed was the last one. For example, with 5 segments
        // this happens after the fifth call.
        return currentSegment >= lineRenderer.positionCount - 1;
    }


    public void Play()
    {
        bGCClipPlayer.Stop(false);

        // On every call the stimulus is reset and a fresh filter is built for currentSegment, so
        // each replay reflects how far along the path the player is.
        stimuli.Reset();
        IBGCStream stream = filterStimuli.GetFilter(currentSegment, stimuli).ApplyTransform(stimuli);

        bGCClipPlayer.PlayStream(stream, isLooping: false);

        // Noise is optional and plays only when a noise stream was passed to Init.
        if (noise != null)
        {
            IBGCStream noiseStream = filterNoise.GetFilter(currentSegment, noise).ApplyTransform(noise);
            bGCNoisePlayer.PlayStream(noiseStream);
        }
        
    }

    public void Stop()
    {
        bGCClipPlayer.Stop(false);
    }

    #region Privates

    void DisplayPath()
    {
        // The alpha is 1 from the start up to just before pct and 0 from pct onward. For example,
        // with 6 points and currentSegment 2, pct is 2/5 = 0.4, so the line is opaque on 0–0.39
        // and hidden from 0.4.
        float pct = (float) currentSegment / (lineRenderer.positionCount-1);

        Gradient gradient = new Gradient();
        GradientAlphaKey[] alphaKeys = new GradientAlphaKey[]
        {
            new GradientAlphaKey(1.0f, 0.0f),
            new GradientAlphaKey(1.0f, pct - 0.01f),
            new GradientAlphaKey(0f, pct),

            new GradientAlphaKey(0f, 1.0f)
        };

        gradient.SetKeys(
            lineRenderer.colorGradient.colorKeys, alphaKeys
        );

        lineRenderer.colorGradient = gradient;
    }
    
    float CalculateStepSize(float safeZone, int segments, float angle)
    {

        // C# % keeps the sign, so 200 becomes 20 and -30 stays -30.
        angle %= 180;
        float angleInRadians = angle * Mathf.Deg2Rad;

        // This requires a GameObject named "GameCamera" with a Camera, and the lookup runs on
        // every call.
        Camera gameCamera = GameObject.Find("GameCamera").GetComponent<Camera>();

        //Retrieve frustum size
        float height = 20 * Mathf.Tan(gameCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
        // The height above is the visible height 10 units from the camera, 2 × 10 × tan(fov/2).
        // The width scales it by the aspect ratio.
        float width = height * gameCamera.aspect;

        Vector2 dir =  new Vector2(Mathf.Cos(angleInRadians), Mathf.Sin(angleInRadians)).normalized;

        //intersection with horizontal and vertical planes
        float tX1 = -width / 2;
        float tX2 = width / 2;
        float tY1 = -height / 2;
        float tY2 = height / 2;


        // Each entry is the distance along dir to one edge of a rectangle centred on the origin.
        // An axis that dir does not move along gives Infinity.
        float[] ts = new float[4] {
            dir.x != 0 ? tX1 / dir.x : Mathf.Infinity,
            dir.x != 0 ? tX2 / dir.x : Mathf.Infinity,
            dir.y != 0 ? tY1 / dir.y : Mathf.Infinity,
            dir.y != 0 ? tY2 / dir.y : Mathf.Infinity,

        };

        float minT = Mathf.Infinity;
        foreach (float t in ts)
        {
            // Only positive distances lie ahead, and the smallest of them is the first edge
            // reached. For example, at angle 0 with width 16 the values are -8, 8, ∞ and ∞, so
            // minT is 8.
            if (t > 0 && t < minT) minT = t;
        }

        // For example, with minT 8, safeZone 2 and 3 segments, each step is 2. A safeZone larger
        // than minT gives a negative step.
        return (minT - safeZone) / segments;



    }

    public int GetValue()
    {
        return value;
    }




    #endregion



    #endregion
}
