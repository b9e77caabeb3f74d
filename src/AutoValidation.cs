using System.Diagnostics;
using UnityEngine;

public static class AutoValidation
{
    /// <summary>
    /// Calls compile away outside the editor because of the Conditional attribute, so builds never
    /// evaluate the argument expression.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    public static void ValidateObject(Object obj)
    {
    }
}
