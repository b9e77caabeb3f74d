/*
 * Marks a field that AutoValidation skips, and passes InfixAttribute empty text, a pale cyan field
 * color and a blue-violet text color.
 */
using UnityEngine;

public class OptionalAttribute : InfixAttribute
{
    private const float FIELD_R = 0.875f;

    private const float FIELD_G = 1.0f;

    private const float FIELD_B = 1.0f;

    private const float TEXT_R = 0.55f;

    private const float TEXT_G = 0.55f;

    private const float TEXT_B = 1.0f;

    public OptionalAttribute() : base("", new Color(FIELD_R, FIELD_G, FIELD_B), new Color(TEXT_R, TEXT_G, TEXT_B))
    {
    }
}
