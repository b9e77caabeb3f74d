/*
 * Input filter for TextMeshPro input fields. It accepts a character that matches the configured
 * base class or is in the special-character list, and rejects all other characters. The special
 * list becomes a HashSet on the first Validate call and is reused afterwards. An accepted
 * character is inserted into text and the caret is advanced inside the validator. A rejected one
 * leaves text and pos unchanged and returns '\0'.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TMP_GenericInputValidator : TMP_InputValidator
{
    private const char REJECT_CHAR = '\0';

    public enum EBaseInput
    {
        None,
        Letters,
        Digits,
        LettersOrDigits
    }

    [SerializeField]
    private EBaseInput _baseInput = EBaseInput.LettersOrDigits;

    [SerializeField]
    private List<char> _allowedSpecialChars;

    private HashSet<char> _allowedSpecialCharsMap;

    public override char Validate(ref string text, ref int pos, char ch)
    {
        // Built once, lazily; later edits to _allowedSpecialChars are not seen while this instance
        // keeps the set.
        if (_allowedSpecialCharsMap == null)
        {
            CreateAllowedSpecialCharsMap();
        }

        // Only one base class applies, and None goes straight to the special list; for example,
        // with Digits, '7' is accepted and 'a' only if it is in the list.
        if (_baseInput == EBaseInput.Letters)
        {
            if (char.IsLetter(ch))
            {
                return AcceptChar(ref text, ref pos, ch);
            }
        }
        else if (_baseInput == EBaseInput.Digits)
        {
            if (char.IsDigit(ch))
            {
                return AcceptChar(ref text, ref pos, ch);
            }
        }
        else if (_baseInput == EBaseInput.LettersOrDigits)
        {
            if (char.IsLetterOrDigit(ch))
            {
                return AcceptChar(ref text, ref pos, ch);
            }
        }

        // Checked after the base class, so the special list extends it rather than replacing it.
        if (_allowedSpecialCharsMap.Contains(ch))
        {
            return AcceptChar(ref text, ref pos, ch);
        }

        return REJECT_CHAR;
    }

    private void CreateAllowedSpecialCharsMap()
    {
        _allowedSpecialCharsMap = new HashSet<char>();

        // Repeats are warned about and skipped; for example, ['-', '-'] gives one entry and one
        // warning.
        for (int i = 0; i < _allowedSpecialChars.Count; i++)
        {
            if (_allowedSpecialCharsMap.Contains(_allowedSpecialChars[i]))
            {
                Debug.LogWarning("Skipping multiple same chars: " + _allowedSpecialChars[i], this);
                continue;
            }

            _allowedSpecialCharsMap.Add(_allowedSpecialChars[i]);
        }
    }

    /// <summary>
    /// Inserts at the caret, then moves the caret one step forward.
    /// </summary>
    private char AcceptChar(ref string text, ref int pos, char ch)
    {
        // For example, text "ab", pos 1 and ch 'x' give "axb" and pos 2.
        text = text.Insert(pos, ch.ToString());
        pos++;

        return REJECT_CHAR;
    }
}
