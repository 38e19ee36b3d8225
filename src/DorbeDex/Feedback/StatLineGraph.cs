using System;
using UnityEngine;
using UnityEngine.UI;

namespace DorbeDex.Feedback
{
    /// <summary>
    /// Draws a dot per value and a line between neighbours inside graphArea, placing each point by
    /// anchors so it keeps its place when the area resizes.
    /// </summary>
    public class StatLineGraph : MonoBehaviour
    {
        public Transform graphArea;
        public float lineWeight = 2;
        public float dotSize = 2;
        public Color lineColor;
        public Color dotColor;
        public Canvas canvas;

        public Transform lastDot;

        /// <summary>
        /// With values {3, 5, 2} the top is ceil(5)+1 = 6 and x runs 1..3 over 4 slots, so the dots
        /// sit at x 0.25, 0.5, 0.75 with heights 0.5, 0.83, 0.33. An empty array draws nothing.
        /// </summary>
        public void DrawGraph(float[] values)
        {
            // Context for drawing, to not pass parameters each time
            var ctx = new GraphContext()
            {
                container = graphArea,
                
                // Retrieves the graphArea container size for each plot position 
                graphSize = GetAdjustedSize(),
                
                // The number of plotable points in the graph array
                numPlots = values.Length,
                
                // Store the highest value in the list to divide other plot lengths
                highestValue = (int)Math.Ceiling(HighestValue(values)) + 1,
            };
            
            // Iterate though list of all plottable values
            for (int i = 0; i < ctx.numPlots; i++)
            {
                // Increase x valude by one, so first plot is at x = 0 to numPlots (upper bounds)
                var x = i + 1;

                // Create and draw plot in list
                var size = new Vector2(dotSize, dotSize);
                // Negative values give a negative anchor, so their dots sit below the graph area.
                var color = dotColor;
                DrawDot(x, values[i], color, size, ctx);

                // Connect each plot with a line except for the last plot
                if (i != ctx.numPlots - 1)
                    DrawLine(x, values[i], x + 1, values[i + 1], lineColor, lineWeight, 0, ctx);
            }
        }

        // Dot constructor to plot a single position in the graph
        private void DrawDot(int x, float y, Color color, Vector2 size, GraphContext ctx)
        {
            // Spawns empty GameObject in the scene
            var gameObject = new GameObject($"Dot ({x},{y})");

            // Adds UI Image to the GameObject and sets the serialized Image Color
            gameObject.AddComponent<Image>().color = color;

            // Caches the RecTransform for UI GameObjects in a variable
            var dotRectTransform = gameObject.GetComponent<RectTransform>();

            // This sets the plot inside the graphArea GameObject container
            dotRectTransform.SetParent(ctx.container);

            // This normalizes the plot potition in the graphArea and prevents the plots from resizing when the graphArea's size changes
            // Separating the xAnchor and the yAnchor preserves the values like a percentage on  the x and y axis (when graphScale = 1)
            dotRectTransform.anchorMin = new Vector2(x / (ctx.numPlots + 1f), y / ctx.highestValue);
            // Min and max anchors are equal, so the dot has a fixed size and does not stretch with
            // the container.
            dotRectTransform.anchorMax = new Vector2(x / (ctx.numPlots + 1f), y / ctx.highestValue);

            // Default Unity Image GameObject values for position, local scale, and size
            dotRectTransform.anchoredPosition = Vector3.zero;
            dotRectTransform.localScale = Vector3.one;
            var graphScale = 1;
            dotRectTransform.sizeDelta = new Vector2(size.x * graphScale, size.y * graphScale);
            
            // Holds the last dot drawn, which is the final value's dot once DrawGraph returns.
            lastDot = dotRectTransform;
        }

        // Line contructor to draw a straight line to start x and y to the end x and y
        private void DrawLine(int startX, float startY, int endX, float endY, Color color, float lineWeight, float adjustment, GraphContext ctx)
        {
            // These normalize the startX and endX at the xAnchor of the plot
            // This does the same thing as the DrawDot() with xAnchor and yAnchor
            var endPos = new Vector2(endX / (ctx.numPlots + 1f), endY / ctx.highestValue);
            // The same normalisation as DrawDot, so each line starts and ends on a dot.
            var startPos = new Vector2(startX / (ctx.numPlots + 1f), startY / ctx.highestValue);
            
            // Converts values on the normalized plot to the container size, this allows precise positioning
            var startCalcPos = new Vector2(startPos.x * ctx.graphSize.x, startPos.y * ctx.graphSize.y);
            var endCalcPos = new Vector2(endPos.x * ctx.graphSize.x, endPos.y * ctx.graphSize.y);
            
            // Positions are in container pixels, so the angle and length match the drawn shape; in
            // anchor space a wide area would skew them.
            var dirVec = (endCalcPos - startCalcPos).normalized;
            var distance = Vector2.Distance(endCalcPos, startCalcPos);
            // Vector2.Angle never returns a negative angle, so a falling segment is measured from
            // -x and pivoted on its right edge to get the rotation the right way round.
            var wDir = startPos.y > endPos.y ? new Vector2(-1, 0) : new Vector2(1, 0);
            var pivot = startPos.y > endPos.y ? new Vector2(1, 0.5f) : new Vector2(0, 0.5f);

            // Spawns a new GameObject in the scene
            var gameObject = new GameObject($"Line {startX},{startY}");
            // Adds Image UI component to GameObject, and sets the image color
            gameObject.AddComponent<Image>().color = color;
            // Caches RectTransform UI component from the GameObject
            var lineRect = gameObject.GetComponent<RectTransform>();

            // Sets this lineRect underneath the graphArea, to display it in the graph container
            lineRect.SetParent(ctx.container);

            // Normalize line by dynamic distance calculation
            lineRect.localScale = Vector3.one;
            lineRect.pivot = pivot;
            lineRect.localEulerAngles = new Vector3(0, 0, Vector2.Angle(wDir, dirVec));
            lineRect.anchorMin = startPos;
            lineRect.anchorMax = startPos;
            // Width is the pixel distance between the dots, so the line reaches the next dot only
            // while graphSize matches the real area size.
            lineRect.sizeDelta = new Vector2(distance, lineWeight);
            lineRect.anchoredPosition = Vector2.zero;
        }

        /// <summary>
        /// Reads the size once per DrawGraph, so lines drawn before a resize keep their old
        /// lengths.
        /// </summary>
        private Vector2 GetAdjustedSize()
        {
            // This gets the size of the graphArea container, but it may not be a whole number
            var pixelAdjustRect = RectTransformUtility.PixelAdjustRect(graphArea as RectTransform, canvas);
            return new Vector2(pixelAdjustRect.width, pixelAdjustRect.height);
        }

        private float HighestValue(float[] array)
        {
            // Starts at zero, so all-negative or empty input gives zero and the top stays at 1.
            var max = 0f;

            for (int i = 0; i < array.Length; i++)
            {
                max = Mathf.Max(array[i], max);
            }

            return max;
        }

        
        // Data structure to store context for drawing
        private class GraphContext
        {
            public int numPlots;
            public int highestValue;
            public Vector2 graphSize;
            public Transform container;
        }
    }
}
