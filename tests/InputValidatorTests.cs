/*
 * Feeds characters one at a time through TMP_GenericInputValidator and checks that each one is
 * either appended at the caret or dropped. Validate always returns '\0' and keeps the caret at the
 * end of the text. The tests cover each base input, special characters and insertion in the middle
 * of a text.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using BaseInput = TMP_GenericInputValidator.EBaseInput;

public class InputValidatorTests
{
    /// <summary>
    /// Types each character as a TMP input field does: an accepted one is added and moves the
    /// caret, a rejected one leaves both alone, and TMP is always told to insert nothing more.
    /// </summary>
    private static string Type(BaseInput baseInput, string typed, params char[] specialChars)
    {
        TMP_GenericInputValidator validator = ScriptableObject.CreateInstance<TMP_GenericInputValidator>();
        Serialized.SetField(validator, "_baseInput", baseInput);
        Serialized.SetField(validator, "_allowedSpecialChars", new List<char>(specialChars));
        string text = "";
        int pos = 0;

        foreach (char ch in typed)
        {
            string before = text;
            Assert.Equal('\0', validator.Validate(ref text, ref pos, ch));
            Assert.True(text == before + ch || text == before);
            Assert.Equal(text.Length, pos);
        }

        return text;
    }

    [Fact]
    public void LetsThroughOnlyAllowedCharacters()
    {
        Assert.Equal("ab", Type(BaseInput.Letters, "a1-b"));
        Assert.Equal("12", Type(BaseInput.Digits, "a1-2"));
        // The space passes only because it is listed as a special character; '-' is not listed and
        // is dropped.
        Assert.Equal("a1 x", Type(BaseInput.LettersOrDigits, "a1 -x", ' '));

        using LogRecorder log = new LogRecorder();
        // Listing '-' twice still lets it through, but logs one warning about the duplicate.
        Assert.Equal("--", Type(BaseInput.None, "a-1-", '-', '-'));
        Assert.Equal(new[] { "Warning: Skipping multiple same chars: -" }, log.Messages);
    }

    [Fact]
    public void InsertsAtTheCaret()
    {
        TMP_GenericInputValidator validator = ScriptableObject.CreateInstance<TMP_GenericInputValidator>();
        Serialized.SetField(validator, "_allowedSpecialChars", new List<char>());
        string text = "Helo";
        // With the caret at 3, "Hel" + 'l' + "o" gives "Hello" and moves the caret to 4.
        int pos = 3;

        Assert.Equal('\0', validator.Validate(ref text, ref pos, 'l'));
        Assert.Equal("Hello", text);
        Assert.Equal(4, pos);
    }
}
