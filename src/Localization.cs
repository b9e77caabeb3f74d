using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the texts of the current language.
/// </summary>
public static class Localization
{
    private static Dictionary<string, string> _texts = new Dictionary<string, string>();

    //===============================================================================
    //===============================================================================
    /// <summary>
    /// Loads or switches the language, then has every localized object in the scene show its
    /// text again.
    /// </summary>
    public static void SetTexts(Dictionary<string, string> texts)
    {
        _texts = texts;

        foreach (ILocalized localized in Object.FindObjectsOfType<MonoBehaviour>().OfType<ILocalized>())
        {
            localized.Localize();
        }
    }

    //===============================================================================
    //===============================================================================
    /// <summary>
    /// A key with no text gives the key itself, so that it shows up in the UI.
    /// </summary>
    public static string GetText(string key)
    {
        if (_texts.TryGetValue(key, out string text))
        {
            return text;
        }

        Debug.LogWarning("No localized text for key " + key);
        return key;
    }
}
