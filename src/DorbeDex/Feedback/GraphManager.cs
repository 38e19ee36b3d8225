/*
 * Draws a simple line chart of a float series inside a UI rectangle by creating a Unity UI object
 * for every grid line, axis label, dot and connecting line. DisplayGraph first clears and
 * reactivates the graph and shows a no-data message for an empty series. It then measures the
 * frame and derives the y range and spacing that all its local drawing functions share. Points are
 * placed by anchor fractions of the frame, so they follow its size, while line lengths and label
 * sizes use the measured pixel size. DestroyCurrentGraph and SetGraphActive let a caller clear or
 * hide the chart.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace DorbeDex.Feedback
{
    public class GraphManager : MonoBehaviour
    {

        /// <summary>
        /// MAX has no case in GetSize, so it falls to the default size of 0.
        /// </summary>
        private enum DotSize
        {
            BIG = 0,
            SMALL = 1,
            MAX = 2
        };

        /// <summary>
        /// MAX falls to the default in GetColor and comes out black.
        /// </summary>
        private enum GraphColor
        {
            RED = 0,
            BLUE = 1,
            GREEN = 2,
            MAX = 3
        };

#pragma warning disable 0649
        [Header("GameObjects")]
        [SerializeField] private GameObject graphColorCodeLabel;
        [SerializeField] private Text xAxisLabel;
        [SerializeField] private Text yAxisLabel;
        [SerializeField] private GameObject noDataAvailableText;

        [Header("Locations")]
        [SerializeField] private RectTransform graphTransform;

        [Header("Canvas")]
        [SerializeField] private Canvas canvas;

        [Header("Text")]
        [SerializeField] private Font graphFont;
        [SerializeField] private Color graphFontColor;
#pragma warning restore 0649

        /// <summary>
        /// Precondition: xLabelTexts needs at least as many entries as values, since one label is
        /// read for each plotted index.
        /// </summary>
        public void DisplayGraph(float[] values, string xLabelText, string yLabelText, string[] xLabelTexts)
        {

            float GetSize(DotSize size)
            {
                switch (size)
                {
                    case (DotSize.BIG):
                        // Sizes are scaled by 5 in DrawDot, so BIG dots are 10 pixels square and
                        // SMALL dots 5.
                        return 2f;
                    case (DotSize.SMALL):
                        return 1f;
                    default:
                        return 0f;
                }
            }

            float HighestValue(float[] array)
            {
                // Starting from 0 means a series of only negative values still gives a maximum of
                // 0.
                float max = 0;
                for(int i = 0; i < array.Length; ++i)
                {
                    max = Mathf.Max(array[i], max);
                }

                return max;
            }
            
            Color GetColor(GraphColor color)
            {
                switch (color)
                {
                    case (GraphColor.RED):
                        return Color.red;
                    case (GraphColor.BLUE):
                        return Color.blue;
                    case (GraphColor.GREEN):
                        return Color.green;
                    default:
                        return Color.black;
                }
            }

            // Children are cleared and then every child of this object is reactivated, so the
            // chart area shows again even if a previous clear hid it.
            DestroyCurrentGraph();
            SetGraphActive(true);
            noDataAvailableText.SetActive(false);

            // If there are no values to plot, then return
            if (values.Length == 0)
            {
                noDataAvailableText.SetActive(true);
                return;
            }

            // Get the dims of the graph frame
            Rect pixelAdjustedRect = RectTransformUtility.PixelAdjustRect(graphTransform, canvas);
            float graphAreaHeight = pixelAdjustedRect.height;
            float graphAreaWidth = pixelAdjustedRect.width;

            graphColorCodeLabel.SetActive(false);
            xAxisLabel.text = xLabelText;
            yAxisLabel.text = yLabelText;

            int numPlots = values.Length;
            // Used only as the width of each x label; with three values each label is a fifth of
            // the frame width.
            float xUnitLength = graphAreaWidth / (numPlots + 2);

            // Adds one unit of headroom above the rounded-up maximum; for values 3, 4.2 and 7 the
            // top becomes 8, and y anchors are each value divided by 8.
            int highestYValue = (int)Math.Ceiling(HighestValue(values)) + 1;

            // Adjust this so that the graph has some extra space on the top.
            float yUnitLength = graphAreaHeight / (highestYValue + 1);

            Color axisColor = new Color(0.5f, 0.8f, 0.74f, 0.8f);

            void DrawDot(int x, float y, GraphColor color, DotSize size)
            {
                GameObject gameObject = new GameObject(string.Format("Dot ({0},{1})", x, y));
                gameObject.AddComponent<Image>().color = GetColor(color);
                RectTransform imageTransform = gameObject.GetComponent<RectTransform>();
                imageTransform.SetParent(graphTransform);
                // Anchors both corners at the same point so the dot sits at fraction
                // x/(numPlots+1) across; with three values the dots fall at 0.25, 0.5 and 0.75 of
                // the width.
                imageTransform.anchorMin = new Vector2((float)x / (float)(numPlots + 1), (y / highestYValue));
                imageTransform.anchorMax = new Vector2((float)x / (float)(numPlots + 1), (y / highestYValue));
                imageTransform.anchoredPosition = Vector3.zero;
                imageTransform.localScale = Vector3.one;
                imageTransform.sizeDelta = new Vector2(GetSize(size) * 5, GetSize(size) * 5);
            }

            void DrawLine(int startX, float startY, int endX, float endY, GraphColor color, float adjustment)
            {

                Vector2 startImageAnchoredPos = new Vector2((float)startX / (float)(numPlots + 1), (startY / highestYValue));
                Vector2 endImageAnchoredPos = new Vector2((float)endX / (float)(numPlots + 1), (endY / highestYValue));

                // Anchor fractions are turned into frame pixels so the line length and direction
                // match the on-screen distance between the two dots.
                Vector2 startImagePos = new Vector2(startImageAnchoredPos.x * graphAreaWidth, startImageAnchoredPos.y * graphAreaHeight);
                Vector2 endImagePos = new Vector2(endImageAnchoredPos.x * graphAreaWidth, endImageAnchoredPos.y * graphAreaHeight);


                Vector2 dir = (endImagePos - startImagePos).normalized;
                float distance = Vector2.Distance(endImagePos, startImagePos);

                // Vector2.Angle is unsigned, so the reference direction and pivot are chosen by
                // slope. Rising lines grow right from the start point and are measured against
                // (1,0), while falling lines grow left from it and are measured against (-1,0).
                // The counter-clockwise rotation then lands on the real direction; a 45 degree
                // fall gives 135 degrees from (-1,0).
                Vector2 angleVector = (startImageAnchoredPos.y > endImageAnchoredPos.y) ? new Vector2(-1, 0) : new Vector2(1, 0);
                Vector2 pivot = (startImageAnchoredPos.y > endImageAnchoredPos.y) ? new Vector2(1f, 0.5f) : new Vector2(0f, 0.5f);

                GameObject gameObject = new GameObject(string.Format("Line {0},{1}", startX, startY));
                Image image = gameObject.AddComponent<Image>();

                image.color = GetColor(color);
                // Subtracting 0.5 alpha makes lines half transparent so the dots stay visible over
                // them.
                image.color -= new Color(0, 0, 0, 0.5f);

                RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
                rectTransform.SetParent(graphTransform);
                rectTransform.localScale = Vector3.one;
                rectTransform.pivot = pivot;
                rectTransform.localEulerAngles = new Vector3(0, 0, Vector2.Angle(angleVector,dir));
                rectTransform.anchorMin = startImageAnchoredPos;
                rectTransform.anchorMax = startImageAnchoredPos;
                rectTransform.sizeDelta = new Vector2(distance, 2);
                rectTransform.anchoredPosition = Vector2.zero;
            }

            void DrawXLabel(int x)
            {
                GameObject label = new GameObject(string.Format("x-label {0}", x));
                Text text = label.AddComponent<Text>();
                RectTransform rt = label.GetComponent<RectTransform>();
                rt.pivot = new Vector2(0.5f, 1f);
                rt.transform.SetParent(graphTransform);
                // Labels share the dots' x fractions, because index x is drawn at point x+1.
                rt.anchorMin = new Vector2((x + 1f) / (numPlots + 1), 0);
                rt.anchorMax = new Vector2((x + 1f) / (numPlots + 1), 0);
                rt.anchoredPosition = Vector3.zero;
                rt.localScale = Vector3.one;

                // Set text properties
                text.text = xLabelTexts[x];
                text.resizeTextForBestFit = true;
                text.resizeTextMinSize = 6;
                text.resizeTextMaxSize = 25;
                text.color = graphFontColor;
                text.font = graphFont;
                text.alignment = TextAnchor.MiddleCenter;
                rt.GetComponent<RectTransform>().sizeDelta = new Vector2(xUnitLength, graphAreaHeight * 0.05f);
            }

            void DrawXGrid(int x)
            {
                GameObject label = new GameObject(string.Format("x-Gridline {0}", x));
                label.transform.SetParent(graphTransform);
                label.AddComponent<Image>().color = axisColor;
                RectTransform rt = label.GetComponent<RectTransform>();
                rt.pivot = new Vector2(0.5f, 0f);
                rt.anchorMin = new Vector2((x + 1f) / (numPlots + 1), 0f);
                rt.anchorMax = new Vector2((x + 1f) / (numPlots + 1), 0f);
                rt.anchoredPosition = Vector3.zero;
                rt.sizeDelta = new Vector2(2, graphAreaHeight);
                rt.localScale = Vector3.one;
            }

            void DrawYLabel(int nLevel)
            {
                GameObject label = new GameObject(string.Format("y-label {0}", nLevel));
                Text text = label.AddComponent<Text>();
                RectTransform rt = label.GetComponent<RectTransform>();
                rt.pivot = new Vector2(1f, 0.5f);
                rt.SetParent(graphTransform);
                rt.anchorMin = new Vector2(0f, nLevel / (float)highestYValue);
                rt.anchorMax = new Vector2(0f, nLevel / (float)highestYValue);
                rt.anchoredPosition = Vector3.zero;
                rt.localScale = Vector3.one;

                // Set text properties
                text.text = nLevel.ToString();
                text.resizeTextForBestFit = true;
                text.resizeTextMinSize = 6;
                text.resizeTextMaxSize = 25;
                text.color = graphFontColor;
                text.font = graphFont;
                text.alignment = TextAnchor.MiddleCenter;
                // Label height uses yUnitLength, which divides by one more level than the anchors,
                // so each label is slightly shorter than the gap between levels.
                rt.sizeDelta = new Vector2(graphAreaWidth * 0.05f, yUnitLength);
            }

            void DrawYGrid(int nLevel)
            {
                GameObject label = new GameObject(string.Format("y-Gridline {0}", nLevel));
                label.transform.SetParent(graphTransform);
                label.AddComponent<Image>().color = axisColor;
                RectTransform rt = label.GetComponent<RectTransform>();
                rt.pivot = new Vector2(0f, 0.5f);
                rt.anchorMin = new Vector2(0f, (nLevel / (float)highestYValue));
                rt.anchorMax = new Vector2(0f, (nLevel / (float)highestYValue));
                rt.anchoredPosition = Vector3.zero;
                rt.sizeDelta = new Vector2(graphAreaWidth, 2);
                rt.localScale = Vector3.one;
            }

            // Draws highestYValue+1 horizontal levels, from 0 at the bottom edge up to the top
            // edge; a top of 8 gives nine gridlines and nine labels.
            for(int yLabel = 0; yLabel <= highestYValue; ++yLabel)
            {
                DrawYGrid(yLabel);
                DrawYLabel(yLabel);
            }

            for(int xIndex = 0; xIndex < numPlots; ++xIndex)
            {
                DrawXGrid(xIndex);
                DrawXLabel(xIndex);

                int x = xIndex + 1;
                // The last point gets a big green dot and middle points get small blue dots. The
                // first point is skipped here and drawn red after the loop, so with one value the
                // green dot is covered by the red one at the same spot.
                if (xIndex == numPlots - 1)
                {
                    DrawDot(x, values[xIndex], GraphColor.GREEN, DotSize.BIG);
                }
                else if (xIndex != 0)
                {
                    DrawDot(x, values[xIndex], GraphColor.BLUE, DotSize.SMALL);
                }
                // Each point except the last is joined to the next, so n values draw n-1 lines.
                if (xIndex != numPlots - 1)
                {
                    DrawLine(x, values[xIndex], x + 1, values[xIndex + 1], GraphColor.BLUE, 0f);
                }
            }

            // Draw the Red dot last, so it appears in front of the zero line
            DrawDot(1, values[0], GraphColor.RED, DotSize.BIG);
        }
      
        public void DestroyCurrentGraph()
        {
            if( graphTransform != null )
            {
                // Destroy takes effect at the end of the frame, so objects created right after
                // this call coexist with the old ones until then; a null graph transform skips the
                // clear but still hides the children.
                foreach (Transform child in graphTransform)
                {
                    Destroy(child.gameObject);
                }
            }

            SetGraphActive(false);
        }

        public void SetGraphActive(bool active)
        {
            // Affects only direct children of this object, not the graph's own children.
            for (int i = 0; i < transform.childCount; ++i)
            {
                transform.GetChild(i).gameObject.SetActive(active);
            }
        }
    }
}
