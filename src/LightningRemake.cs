/*
 * Draws a crackling bolt as a line between two anchor points. Every frame the interior points are
 * jittered around a stored base shape, with the largest offset at the middle. Zap and Infuse are
 * coroutines that reshape that base shape toward a target and tint the material. Reset stops them
 * and rebuilds the straight line. Reset does nothing until Start has fetched the LineRenderer.
 */
using UnityEngine;

public class LightningRemake : MonoBehaviour
{
    [SerializeField]
    private Transform lightningEnd;
    [SerializeField]
    private Transform lightningStart;

    [SerializeField]
    protected int numSegments = 25;

    [SerializeField]
    protected Gradient zapColorAnim;
    [SerializeField]
    protected Gradient absorbColorAnim;

    float electricityStrenght = 0.4f;

    private Transform target;
    protected Vector3[] positions;

    //Original line renderer positions.
    protected Vector3[] originalPositions;

    //Lightning line renderer.
    protected LineRenderer lineRenderer;
    private Color originalColor;
    private Quaternion originalRotation;


    protected const float ANIMATION_TIME = 1f;
    // Start is called before the first frame update
    void Start()
    {
        // numSegments segments need numSegments + 1 points.
        positions = new Vector3[numSegments + 1];
        lineRenderer = GetComponent<LineRenderer>();
        originalColor = lineRenderer.material.GetColor("_TintColor");
        originalRotation = transform.localRotation;

        Reset();

        lineRenderer.positionCount = numSegments + 1;

        lineRenderer.SetPositions(positions);
    }

    /// <summary>
    /// Resets lightning positions.
    /// </summary>
    public void Reset()
    {
        // The LineRenderer is fetched only in Start, so an earlier call returns here without
        // effect.
        if (!lineRenderer) {
            return;
        }

        // This stops any running Zap or Infuse before their changes are undone below.
        StopAllCoroutines();
        target = null;

        transform.localScale = Vector3.one;
        transform.localRotation = originalRotation;
        lineRenderer.material.SetColor("_TintColor", originalColor);

        for (int i = 0; i <= numSegments; i++)
        {
            // The points are spaced evenly from start to end and shifted by this object's local
            // position. For example, with 25 segments, i = 5 lies at t = 0.2.
            positions[i] = Vector3.Lerp(lightningStart.localPosition, lightningEnd.localPosition, (float) i / numSegments)- transform.localPosition;


        }

        // A separate copy serves as the base shape, so the random offsets in Update do not pile up
        // from frame to frame.
        originalPositions = (Vector3[]) positions.Clone();
    }

    /// <summary>
    /// Updates bolt positions every frame.
    /// </summary>
    void Update()
    {
        // With 25 segments, middle is 12. Points 1–12 get amplitudes that rise to 0.4 (i = 6 gives
        // 0.2), and points 13–24 fall back toward 0.
        int middle = numSegments / 2;
        for (int i = 1; i <= middle; i++)
        {

            float offsetAmount = (float) i / middle * electricityStrenght;

            Vector3 offset = new Vector3(Random.Range(-offsetAmount, offsetAmount), 0, Random.Range(-offsetAmount, offsetAmount));

            Vector3 pos = originalPositions[i] + offset;
            positions[i] = pos;
        }

        for (int i = middle+1; i <= numSegments-1; i++)
        {

            // For i = 13 the factor is 12/12, and for i = 24 it is 1/12. Endpoints 0 and
            // numSegments are never jittered, and only x and z change.
            float offsetAmount = (float)(numSegments - i) / middle * electricityStrenght;

            Vector3 offset = new Vector3(Random.Range(-offsetAmount, offsetAmount), 0, Random.Range(-offsetAmount, offsetAmount));
            Vector3 pos = originalPositions[i] + offset;
            positions[i] = pos;
        }

        lineRenderer.SetPositions(positions);
    }

    public void InfuseWith(Transform target)
    {
        this.target = target;
        StartCoroutine(Infuse());
    }

    public void Zap(Transform target)
    {
        this.target = target;
        StartCoroutine(Zap());
    }

    private System.Collections.IEnumerator Zap()
    {
        float timer = 0;
        while (timer < ANIMATION_TIME)
        {
            float pct = timer / ANIMATION_TIME;


            // Only the depth gap to the target is used, and it is measured again each frame
            // because either object may move.
            float distance = Mathf.Abs(this.transform.position.z-target.position.z);

            int middle = numSegments / 2;
            for (int i = 1; i <= middle; i++)
            {
                float percent = (float)i / (middle);
                // The interior points bend along -x by up to the full distance at the middle,
                // using the same ramp as the jitter. Update keeps adding noise on top of this
                // shape.
                originalPositions[i] = new Vector3(-distance *percent, originalPositions[i].y, originalPositions[i].z);
            }

            for (int i = middle + 1; i <= numSegments - 1; i++)
            {
                float percent = (float)(numSegments - i) / (middle);
                originalPositions[i] = new Vector3(-distance * percent, originalPositions[i].y, originalPositions[i].z);
            }

            lineRenderer.material.SetColor("_TintColor", zapColorAnim.Evaluate(pct));

            timer += Time.deltaTime;
            yield return null;
        }
    }

    private System.Collections.IEnumerator Infuse()
    {
        float timer = 0;
        while (timer < ANIMATION_TIME)
        {
            float pct = timer / ANIMATION_TIME;

            float distance = Mathf.Abs(this.transform.position.z - target.position.z);

            // The scale shrinks from 1 toward 0 over the animation but does not reach 0, because
            // the loop exits before pct hits 1.
            transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, pct);


            transform.Rotate(new Vector3(720 * Time.deltaTime, 0, 0));

      
            for (int i = 0; i <= numSegments; i++)
            {
                // Dividing by the shrinking scale keeps every point's world-space x offset at
                // about -distance while the object scales down.
                originalPositions[i] = new Vector3(-distance*1/ transform.localScale.x, originalPositions[i].y, originalPositions[i].z);
            }

            // Update never writes the endpoints, so they are copied here for the new x to take
            // effect.
            positions[0] = originalPositions[0];
            positions[numSegments] = originalPositions[numSegments];

            lineRenderer.material.SetColor("_TintColor", absorbColorAnim.Evaluate(pct));

            timer += Time.deltaTime;
            yield return null;
        }
    }

    private Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
    {
        Vector3 dir = point - pivot; // get point direction relative to pivot
        dir = Quaternion.Euler(angles) * dir; // rotate it
        point = dir + pivot; // calculate rotated point
        return point; // return it
    }
}
