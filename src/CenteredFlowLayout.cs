/*
 * Arranges the active child RectTransforms into equal-sized cells that wrap into rows and are
 * centered inside this rect. Enabling, a change to the child list or a resize only sets
 * refreshPending. LateUpdate then runs Refresh once, so several changes in one frame cost a single
 * layout pass. Refresh overwrites each child's size, anchors, pivot and position, so changes made
 * to those values on a child do not last.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteAlways]
public class CenteredFlowLayout : MonoBehaviour
{
    [Tooltip("Width applied to every child")] 
    public float childWidth = 100f;
    [Tooltip("Height applied to every child")] 
    public float childHeight = 50f;
    [Tooltip("Horizontal space between items")]
    public float spacingX = 8f;
    [Tooltip("Vertical space between rows")] 
    public float spacingY = 8f;
    [Tooltip("Horizontal padding (left and right)")]
    public float paddingH;
    [Tooltip("Vertical padding (top and bottom)")]
    public float paddingV;

    RectTransform rectTransform;
    bool refreshPending;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void OnEnable() => ScheduleRefresh();
    void OnTransformChildrenChanged() => ScheduleRefresh();
    void OnRectTransformDimensionsChange() => ScheduleRefresh();

    void LateUpdate()
    {
        if (refreshPending)
        {
            refreshPending = false;
            Refresh();
        }
    }

    void ScheduleRefresh() => refreshPending = true;

    public void Refresh()
    {
        // Refresh is public and can run before Awake has cached the component, so the component is
        // looked up again here.
        if (rectTransform == null) rectTransform = GetComponent<RectTransform>();
        if (rectTransform == null) return;

        float usableWidth = rectTransform.rect.width;
        float usableHeight = rectTransform.rect.height;
        if (usableWidth <= 0f || usableHeight <= 0f) return;

        var children = GetActiveChildren();
        if (children.Count == 0) return;

        Vector2 fixedSize = new Vector2(childWidth, childHeight);
        foreach (var child in children)
            child.sizeDelta = fixedSize;

        float maxRowWidth = usableWidth - paddingH * 2f;
        var rows = new List<List<RectTransform>>();
        var currentRow = new List<RectTransform>();
        float currentWidth = 0f;

        foreach (var child in children)
        {
            // The first item of a row adds only its width, and each later item also adds spacing.
            // Example: width 300, paddingH 10, childWidth 100 and spacingX 8 give a maxRowWidth of
            // 280. The running widths are 100, then 208, then 316, which is over 280, so the third
            // child starts a new row. A row's first child is placed even when it alone is wider
            // than the limit.
            float advance = currentRow.Count > 0 ? spacingX + childWidth : childWidth;
            if (currentRow.Count > 0 && currentWidth + advance > maxRowWidth)
            {
                rows.Add(currentRow);
                currentRow = new List<RectTransform>();
                currentWidth = 0f;
                advance = childWidth;
            }

            currentRow.Add(child);
            currentWidth += advance;
        }

        if (currentRow.Count > 0) rows.Add(currentRow);

        float rowWidthWithoutEdgePadding = rows[0].Count * childWidth + Mathf.Max(0, rows[0].Count - 1) * spacingX;
        // Every row starts at this x, which comes from the first row, so a shorter last row lines
        // up with the first row's left edge. In the example, (300 - 208) / 2 = 46. paddingH only
        // affects wrapping, not this offset.
        float startX = (usableWidth - rowWidthWithoutEdgePadding) * 0.5f;
        float blockHeight = rows.Count * childHeight + Mathf.Max(0, rows.Count - 1) * spacingY;
        float contentHeight = usableHeight - paddingV * 2f;
        // Y is measured downward from the top edge. Example: height 200, paddingV 0, and three
        // rows of 50 with spacingY 8 give a 166 block, so the first row starts at -(200 - 166) / 2
        // = -17.
        float currentY = -paddingV - (contentHeight - blockHeight) * 0.5f;

        for (int row = 0; row < rows.Count; row++)
        {
            float x = startX;

            foreach (var child in rows[row])
            {
                child.anchorMin = new Vector2(0f, 1f);
                child.anchorMax = new Vector2(0f, 1f);
                child.pivot = new Vector2(0f, 1f);
                child.anchoredPosition = new Vector2(x, currentY);
                x += childWidth + spacingX;
            }

            currentY -= childHeight + spacingY;
        }
    }

    List<RectTransform> GetActiveChildren()
    {
        var results = new List<RectTransform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf) continue;
            if (child is RectTransform rt) results.Add(rt);
        }
        return results;
    }
}
