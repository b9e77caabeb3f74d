// Plays Unity's part for the scripts: creates them on GameObjects and assets, fills their
// serialized fields as Unity's loader would, sends the messages Unity would and prints what each
// shows.
using System;
using System.Collections.Generic;
using System.Reflection;
using ObjectPlacer;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Every step runs in one process, so objects made by earlier steps stay live for later ones.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument the input is empty, so the loop below types nothing and the first line
        // prints two empty quotes.
        string input = args.Length > 0 ? args[0] : "";

        //============================================
        // Input field: letters or digits, plus a space
        //============================================
        TMP_GenericInputValidator validator = ScriptableObject.CreateInstance<TMP_GenericInputValidator>();
        // Only the special characters are filled here, so the base input keeps the validator's own
        // default value.
        SetField(validator, "_allowedSpecialChars", new List<char> { ' ' });
        string text = "";
        int caret = 0;

        foreach (char ch in input)
        {
            // Validate gets the text and caret by reference and updates both itself, inserting at
            // the caret and moving it on. The char it returns is ignored here.
            validator.Validate(ref text, ref caret, ch);
        }

        Console.WriteLine("Typed \"" + input + "\": \"" + text + "\"");

        //============================================
        // Sprite picker
        //============================================
        TMP_SpriteAsset spriteAsset = ScriptableObject.CreateInstance<TMP_SpriteAsset>();
        spriteAsset.name = "Icons";

        for (uint i = 0; i < 3; i++)
        {
            spriteAsset.spriteCharacterTable.Add(new TMP_SpriteCharacter());
            // Each glyph's index equals its position, 0, 1 or 2, so the printed glyph index shows
            // which entry the selector picked.
            spriteAsset.spriteGlyphTable.Add(new TMP_SpriteGlyph { index = i });
        }

        DRASALIN_TMP_SpriteAssetSelector selector = new DRASALIN_TMP_SpriteAssetSelector();
        SetField(selector, "_spriteAsset", spriteAsset);
        SetField(selector, "_selectedIndex", 1);
        Console.WriteLine("Sprite: glyph " + selector.GetSprite().index + ", tag " + selector.GetTMPString());

        //============================================
        // Localized label in two languages
        //============================================
        GameObject level = new GameObject("Level");
        GameObject label = new GameObject("Label");
        label.transform.parent = level.transform;
        TextMeshProUGUI labelText = label.AddComponent<TextMeshProUGUI>();
        SetField(label.AddComponent<LocalizedTextMeshPro>(), "_key", "greeting");
        // Reset is sent by hand because the stub's AddComponent calls nothing. Unity sends Reset
        // when a component is added in the editor.
        label.SendMessage("Reset");
        Localization.SetTexts(new Dictionary<string, string> { { "greeting", "Hello" } });
        // Start runs Localize, which looks up "greeting" in the texts set just above and shows
        // "Hello". A key with no text would show the key itself and log a warning.
        label.SendMessage("Start");
        Console.WriteLine("Label in English: " + labelText.text);
        // No second Start is sent: the French text reaches the label only through SetTexts, which
        // calls Localize again.
        Localization.SetTexts(new Dictionary<string, string> { { "greeting", "Bonjour" } });
        Console.WriteLine("Label in French: " + labelText.text);

        //============================================
        // Validation of a label that has no text component
        //============================================
        GameObject brokenLabel = new GameObject("BrokenLabel");
        // Validation messages name this object by its path from the root, Level/BrokenLabel.
        brokenLabel.transform.parent = level.transform;
        LocalizedTextMeshPro brokenLocalized = brokenLabel.AddComponent<LocalizedTextMeshPro>();
        brokenLabel.SendMessage("Reset");
        Console.WriteLine("Validating BrokenLabel:");
        // Each problem found is logged through Debug, which the stub prints as lines such as
        // "Error: ...".
        AutoValidation.ValidateObject(brokenLocalized);

        //============================================
        // Object placer
        //============================================
        GameObject crate = new GameObject("Crate");
        crate.AddComponent<PlacedReporter>();
        // PlaceObject works on a copy, so the printed name is Crate(Clone). Only the reporter on
        // the copy is told of the placement, and only after the copy has been moved.
        GameObject placed = OP_ObjectPlacer.PlaceObject(crate, new Vector3(1, 0, 2));
        Console.WriteLine("Placed " + placed.name + " at " + placed.transform.position);
    }

    /// <summary>
    /// Fills a serialized field, private ones too, the way Unity's loader does.
    /// </summary>
    private static void SetField(object target, string fieldName, object value)
    {
        // The loop walks up the base types because GetField does not return private fields
        // declared in a base class; _key, for one, is declared in ALocalizedBehaviour. A name
        // found nowhere in the chain sets nothing and raises no error.
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (field != null)
            {
                field.SetValue(target, value);
                // The first match wins, so a field of that name in the most derived type hides any
                // same-named field further up.
                return;
            }
        }
    }

    /// <summary>
    /// A game's component that says when it has been placed.
    /// </summary>
    private class PlacedReporter : MonoBehaviour, OP_IPlaced
    {
        public void OP_OnObjectPlaced()
        {
            // PlaceObject moves the copy before calling this, and Vector3 prints two decimals, so
            // the line ends with (1.00, 0.00, 2.00).
            Console.WriteLine(name + " was told it stands at " + transform.position);
        }
    }
}
