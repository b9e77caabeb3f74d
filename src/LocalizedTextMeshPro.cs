/*
 * Writes localized text from the base behaviour into a TextMeshProUGUI, which Reset fills in from
 * the same GameObject.
 */
using TMPro;
using UnityEngine;

public class LocalizedTextMeshPro : ALocalizedBehaviour, ILocalized
{
    [Header("LocalizedTextMeshPro")]
    [SerializeField]
    private TextMeshProUGUI _text;

    void Reset()
    {
        _text = GetComponent<TextMeshProUGUI>();
    }

    protected override void SetLocalizedText(string text)
    {
        _text.text = text;
    }
}
