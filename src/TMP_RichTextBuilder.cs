/*
 * Builds TextMeshPro rich-text tag strings by concatenation for alignment, alpha, sprites and
 * colors. Opening and closing tags can be split: several methods take a flag that leaves the
 * closing tag off, and EndColorTag supplies it later. The opening color tag from
 * BeginTagColorCompareValue has to be closed by the caller in the same way. The compare helpers
 * pick one color for a higher value and another for a lower one.
 */
using UnityEngine;

public static class TMP_RichTextBuilder
{
    /// <summary>
    /// Hex RGB without '#'; ColorIntern prepends it.
    /// </summary>
    private const string CLR_HIGHERVALUE = "A4D663";
    private const string CLR_LOWERVALUE = "F04526";

    /// <summary>
    /// Member names are written verbatim into the align tag through ToString, so renaming one
    /// changes the tag text.
    /// </summary>
    public enum EHorizontalAlign
    {
        left,
        center,
        right,
        justified
    }

    //===============================================================================
    //===============================================================================
    public static string AlignHorizontal(string text, EHorizontalAlign align, bool addEndTag = true)
    {
        if (addEndTag)
        {
            // For example, ("Hi", center) gives <align="center">Hi</align>.
            return "<align=\"" + align + "\">" + text + "</align>";
        }
        else
        {
            // Without the end tag, the alignment stays open for the text that follows.
            return "<align=\"" + align + "\">" + text;
        }
    }

    //===============================================================================
    //===============================================================================
    public static string Alpha(string text, float alpha, bool resetAlpha = true)
    {
        // Alpha 0.25 gives (0.25*255)=64, which is written as 40. The value is clamped so
        // out-of-range input can't wrap around the byte.
        byte byteValue = (byte)Mathf.Clamp(Mathf.RoundToInt(alpha * 255.0f), 0, 255);
        // X2 always writes two uppercase hex digits; for example, 5 becomes 05.
        string newText = "<alpha=#" + byteValue.ToString("X2") + ">" + text;

        if (resetAlpha)
        {
            // Appending <alpha=#FF> restores full opacity for whatever follows this piece.
            newText += "<alpha=#FF>";
        }

        return newText;
    }

    //===============================================================================
    //===============================================================================
    public static string Arrow()
    {
        // Index 0 of the named asset, using the same tag format as Sprite(string, int).
        return Sprite("GUI_ItemInfo_ComparisonIcon", 0);
    }

    //===============================================================================
    //===============================================================================
    public static string Sprite(int spriteIndex)
    {
        // With no asset name, the tag refers to the text component's default sprite asset.
        return $"<sprite index={spriteIndex}>";
    }

    //===============================================================================
    //===============================================================================
    public static string Sprite(string assetName, int spriteIndex)
    {
        // For example, ("Icons", 3) gives <sprite="Icons" index=3>.
        return $"<sprite=\"{assetName}\" index={spriteIndex}>";
    }

    //===============================================================================
    //===============================================================================
    public static string ColorRGB(string text, Color c, bool addEndTag = true)
    {
        // ToHtmlStringRGB drops alpha and returns six hex digits without '#'; for example, red
        // gives FF0000.
        string hexColor = ColorUtility.ToHtmlStringRGB(c);
        return ColorIntern(text, hexColor, addEndTag);
    }

    //===============================================================================
    //===============================================================================
    public static string ColorRGBA(string text, Color c, bool addEndTag = true)
    {
        // Eight hex digits including alpha; for example, opaque red gives FF0000FF.
        string hexColor = ColorUtility.ToHtmlStringRGBA(c);
        return ColorIntern(text, hexColor, addEndTag);
    }

    //===============================================================================
    //===============================================================================
    private static string ColorIntern(string s, string hexTag, bool addEndTag)
    {
        // hexTag is expected without '#', which every caller here follows.
        if (addEndTag)
        {
            return "<color=#" + hexTag + ">" + s + "</color>";
        }
        else
        {
            return "<color=#" + hexTag + ">" + s;
        }
    }

    //===============================================================================
    //===============================================================================
    public static string BeginTagColorCompareValue(float v1, float compareValue)
    {
        // Equal values, and NaN on either side, fail both comparisons and return an empty string,
        // so no tag is opened.
        if (v1 > compareValue)
        {
            // Empty text with no end tag leaves only the opening tag; EndColorTag closes it.
            return ColorIntern("", CLR_HIGHERVALUE, false);
        }
        else if (v1 < compareValue)
        {
            return ColorIntern("", CLR_LOWERVALUE, false);
        }
        else
        {
            return "";
        }
    }
    
    //===============================================================================
    //===============================================================================
    public static string BeginTagColorCompareValue(string v1, string compareValue)
    {
        // Uses culture-sensitive string comparison, so "10" sorts below "9". Throws
        // if v1 is null.
        if (v1.CompareTo(compareValue) > 0)
        {
            // Only the opening tag is returned, as in the float overload.
            return ColorIntern("", CLR_HIGHERVALUE, false);
        }
        else if (v1.CompareTo(compareValue) < 0)
        {
            return ColorIntern("", CLR_LOWERVALUE, false);
        }
        else
        {
            // Equal strings open no tag, as in the float overload.
            return "";
        }
    }

    //===============================================================================
    //===============================================================================
    public static string EndColorTag()
    {
        // Closes a color tag opened with addEndTag false or by BeginTagColorCompareValue.
        return "</color>";
    }
}
