/*
 * Checks that a label shows its key's text on Start and follows each later SetTexts call without
 * another Start.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void LabelShowsTextOfCurrentLanguage()
    {
        Localization.SetTexts(new Dictionary<string, string> { { "title", "Play" } });
        GameObject label = new GameObject("Title");
        TextMeshProUGUI text = label.AddComponent<TextMeshProUGUI>();
        Serialized.SetField(label.AddComponent<LocalizedTextMeshPro>(), "_key", "title");
        label.SendMessage("Reset");
        label.SendMessage("Start");
        Assert.Equal("Play", text.text);

        Localization.SetTexts(new Dictionary<string, string> { { "title", "Jouer" } });
        Assert.Equal("Jouer", text.text);

        using LogRecorder log = new LogRecorder();
        // An empty dictionary has no "title", so GetText falls back to the key itself and logs one
        // warning.
        Localization.SetTexts(new Dictionary<string, string>());
        Assert.Equal("title", text.text);
        Assert.Equal(new[] { "Warning: No localized text for key title" }, log.Messages);
    }
}
