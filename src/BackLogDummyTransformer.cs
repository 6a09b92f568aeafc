/*
 * Keeps a tall RectTransform growing ahead of scrolling and reports its movement. Each frame
 * Update passes the change in anchored position to OnScroll. It also grows an unfixed side by 1250
 * once that edge nears the 2500 mark. FixEdge stretches one side to a given parent position and
 * stops growth on that side.
 */
using System;
using NovelUI;
using UnityEngine;

public class BackLogDummyTransformer : MonoBehaviour
{
    private RectTransform rectTransform;
    public Action<Vector2> OnScroll = position => {};
    private bool upperEdgeFixed;
    private bool downerEdgeFixed;
    private Vector2 previousAnchoredPosition;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(0, 5000f);
        previousAnchoredPosition = rectTransform.anchoredPosition;
    }

    private void Stretch(float up, float down)
    {
        float pivotFromBottom = rectTransform.rect.height * rectTransform.pivot.y;
        var size = rectTransform.sizeDelta;
        size.y += up + down;
        rectTransform.sizeDelta = size;
        // The pivot is kept at the same point so the rect grows outward: a rect 5000 high with
        // pivot 0.5 and down 1250 gets (2500 + 1250) / 6250, a pivot of 0.6.
        rectTransform.pivot = new Vector2(0.5f, (pivotFromBottom + down) / size.y);
    }

    public void FixEdge(bool isUpperSide, float edgeInParentTransform)
    {
        if (isUpperSide && upperEdgeFixed || !isUpperSide && downerEdgeFixed) {
            return;
        }

        if (isUpperSide) {
            Stretch(edgeInParentTransform - rectTransform.Edges().top, 0f);
            upperEdgeFixed = true;
        } else {
            Stretch(0f, -edgeInParentTransform + rectTransform.Edges().bottom);
            downerEdgeFixed = true;
        }
    }

    void Update()
    {
        var currentAnchoredPosition = rectTransform.anchoredPosition;
        OnScroll(currentAnchoredPosition - previousAnchoredPosition);
        previousAnchoredPosition = currentAnchoredPosition;

        if (upperEdgeFixed == false && rectTransform.Edges().top < 2500f) {
            Stretch(1250f, 0f);
        }

        if (downerEdgeFixed == false && rectTransform.Edges().bottom > -2500f) {
            Stretch(0f, 1250f);
        }
    }
}
