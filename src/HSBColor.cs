/*
 * Converts colours between Unity's RGB Color and hue, saturation, brightness form, carrying alpha
 * through both ways.
 */
using UnityEngine;

/// <summary>
/// A colour as hue, saturation, brightness and alpha, each 0 to 1.
/// </summary>
[System.Serializable]
public struct HSBColor
{
    public float h, s, b, a;

    public HSBColor(float h, float s, float b, float a = 1f)
    {
        this.h = h;
        this.s = s;
        this.b = b;
        this.a = a;
    }

    public HSBColor(Color color)
    {
        float max = Mathf.Max(color.r, Mathf.Max(color.g, color.b));
        float delta = max - Mathf.Min(color.r, Mathf.Min(color.g, color.b));
        h = 0f;
        if (delta > 0f)
        {
            // The hue sector depends on which channel is largest, with red checked first on ties;
            // for magenta (1, 0, 1) red wins and gives -1.
            if (max == color.r)
                h = (color.g - color.b) / delta;
            else if (max == color.g)
                h = 2f + (color.b - color.r) / delta;
            else
                h = 4f + (color.r - color.g) / delta;
            // Dividing by 6 and wrapping with + 1 and % 1 maps the -1 to 5 range into 0 to 1, so
            // -1 becomes 5/6.
            h = (h / 6f + 1f) % 1f;
        }
        // Black has max 0, so saturation is set to 0 instead of dividing by zero; greys keep hue
        // 0.
        s = max > 0f ? delta / max : 0f;
        b = max;
        a = color.a;
    }

    public static Color ToColor(HSBColor hsb)
    {
        Color color = Color.HSVToRGB(hsb.h, hsb.s, hsb.b);
        // Alpha is copied over because HSVToRGB takes none.
        color.a = hsb.a;
        return color;
    }
}
