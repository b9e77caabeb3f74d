/*
 * Editor-only field marker: because of Conditional, its uses are dropped outside UNITY_EDITOR.
 */
using System;
using System.Diagnostics;

[AttributeUsage(AttributeTargets.Field)]
[Conditional("UNITY_EDITOR")]
public class GDViewAttribute : Attribute
{
    public static bool IsBeingDrawn;
}
