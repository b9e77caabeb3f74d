/*
 * Field attribute that carries a text and two colors; the one-argument form uses white for the
 * field color and gray for the text color.
 */
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class InfixAttribute : Attribute
{
    public Color FieldColor;

    public Color TextColor;

    public string Text;
    
    public InfixAttribute(string text) : this(text, Color.white, Color.gray)
    {
    }

    public InfixAttribute(string text, Color fieldColor, Color textColor)
    {
        Text = text;
        FieldColor = fieldColor;
        TextColor = textColor;
    }
}
