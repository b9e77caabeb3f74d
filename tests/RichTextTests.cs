/*
 * Checks the exact tags that TMP_RichTextBuilder writes. The optional bool argument leaves out the
 * closing tag. Colours and alphas come out as upper-case hex, one byte per channel. Comparisons
 * give an opening colour tag that EndColorTag closes.
 */
using UnityEngine;
using Xunit;
using Align = TMP_RichTextBuilder.EHorizontalAlign;

public class RichTextTests
{
    [Fact]
    public void FormatsTags()
    {
        Assert.Equal("<align=\"center\">Hi</align>", TMP_RichTextBuilder.AlignHorizontal("Hi", Align.center));
        Assert.Equal("<align=\"right\">Hi", TMP_RichTextBuilder.AlignHorizontal("Hi", Align.right, false));

        Assert.Equal("<alpha=#FF>Hi<alpha=#FF>", TMP_RichTextBuilder.Alpha("Hi", 1.0f));
        // 0.25 × 255 = 63.75, which rounds to 64, written as 40.
        Assert.Equal("<alpha=#40>Hi", TMP_RichTextBuilder.Alpha("Hi", 0.25f, false));
        Assert.Equal("<alpha=#00>Hi", TMP_RichTextBuilder.Alpha("Hi", 0.0f, false));
        // Alphas below 0 and above 1 give 00 and FF, so the value is clamped to 0..1 before it is
        // written.
        Assert.Equal("<alpha=#00>Hi", TMP_RichTextBuilder.Alpha("Hi", -1.0f, false));
        Assert.Equal("<alpha=#FF>Hi", TMP_RichTextBuilder.Alpha("Hi", 2.0f, false));

        // 0.5 × 255 = 127.5 rounds to 128, written as 80.
        Assert.Equal("<color=#FF8000>Hi</color>", TMP_RichTextBuilder.ColorRGB("Hi", new Color(1.0f, 0.5f, 0.0f)));
        Assert.Equal("<color=#FF000080>Hi", TMP_RichTextBuilder.ColorRGBA("Hi", new Color(1.0f, 0.0f, 0.0f, 0.5f), false));

        Assert.Equal("<sprite index=3>", TMP_RichTextBuilder.Sprite(3));
        Assert.Equal("<sprite=\"Icons\" index=2>", TMP_RichTextBuilder.Sprite("Icons", 2));
        Assert.Equal("<sprite=\"GUI_ItemInfo_ComparisonIcon\" index=0>", TMP_RichTextBuilder.Arrow());
    }

    [Fact]
    public void ColoursComparisons()
    {
        // A larger first value gives one colour and a smaller one the other. Equal values give an
        // empty string, which EndColorTag must then not close.
        Assert.Equal("<color=#A4D663>", TMP_RichTextBuilder.BeginTagColorCompareValue(2.0f, 1.0f));
        Assert.Equal("<color=#F04526>", TMP_RichTextBuilder.BeginTagColorCompareValue(1.0f, 2.0f));
        Assert.Equal("", TMP_RichTextBuilder.BeginTagColorCompareValue(1.0f, 1.0f));

        // Strings are compared by order, so "b" against "a" counts as larger.
        Assert.Equal("<color=#A4D663>", TMP_RichTextBuilder.BeginTagColorCompareValue("b", "a"));
        Assert.Equal("<color=#F04526>", TMP_RichTextBuilder.BeginTagColorCompareValue("a", "b"));
        Assert.Equal("", TMP_RichTextBuilder.BeginTagColorCompareValue("a", "a"));

        Assert.Equal("</color>", TMP_RichTextBuilder.EndColorTag());
    }
}
