/*
 * Makes a RectTransform square by copying one size to the other: with isVertical the height takes
 * the width, otherwise the width takes the height. autoCorrect chooses the axis from the screen's
 * aspect ratio at start, and isUpdated repeats the resize every frame.
 */
using UnityEngine;

public class CurrectImage : MonoBehaviour
{
    public bool isUpdated;
    public bool isVertical;
    public bool autoCorrect;
    void Start()
    {
        if (autoCorrect)
        {
            // Width divided by height above 0.6 counts as horizontal; e.g. 1080×1920 gives 0.5625,
            // so it is vertical, and 1200×1920 gives 0.625, so it is horizontal.
            if ((float)Screen.width / Screen.height > 0.6f)
            {
                isVertical = false;
            }
            else
            {
                isVertical = true;
            }
        }
        RectTransform rect = GetComponent<RectTransform>();
        if (isVertical)
        {
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rect.rect.width);
        }
        else
        {
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rect.rect.height);
        }
    }

    void Update()
    {
        if (isUpdated)
        {
            RectTransform rect = GetComponent<RectTransform>();
            if (isVertical)
            {
                rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rect.rect.width);
            }
            else
            {
                rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rect.rect.height);
            }
        }
    }
}
