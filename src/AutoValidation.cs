using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using AutoValidator;
using Sirenix.OdinInspector;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class AutoValidation
{
    private const BindingFlags FIELD_FLAGS = BindingFlags.Instance |
                                             BindingFlags.Public |
                                             BindingFlags.NonPublic |
                                             BindingFlags.DeclaredOnly;

    /// <summary>
    /// Reports each required reference of obj that is missing or destroyed, with its hierarchy path.
    /// Calls compile away outside the editor because of the Conditional attribute, so builds never
    /// evaluate the argument expression.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    public static void ValidateObject(Object obj)
    {
        AutoValidationContext context = new AutoValidationContext(obj);

        // Private fields are declared per class, so the base classes are walked one by one.
        for (System.Type type = obj.GetType(); type != null; type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(FIELD_FLAGS))
            {
                RequiredIfAttribute requiredIf = field.GetCustomAttribute<RequiredIfAttribute>();

                if (!IsSerializedReference(field) ||
                    field.IsDefined(typeof(OptionalAttribute)) ||
                    (requiredIf != null &&
                     AutoValidationHelper.GetMemberBoolValue(obj.GetType(), obj, requiredIf.MemberName) ==
                     requiredIf.Negate))
                {
                    continue;
                }

                object value = field.GetValue(obj);

                if (value is IList list)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] == null || AutoValidationHelper.IsNullElement(list[i]))
                            Report(context, requiredIf, field.Name + "[" + i + "]");
                    }
                }
                else if (value == null || AutoValidationHelper.IsNullElement(value))
                {
                    Report(context, requiredIf, field.Name);
                }
            }
        }
    }

    /// <summary>
    /// A field that Unity serializes and that holds an Object, or a list or array of them.
    /// </summary>
    private static bool IsSerializedReference(FieldInfo field)
    {
        System.Type type = field.FieldType;

        if (type.IsArray)
            type = type.GetElementType();
        else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            type = type.GetGenericArguments()[0];

        return (field.IsPublic || field.IsDefined(typeof(SerializeField))) && typeof(Object).IsAssignableFrom(type);
    }

    private static void Report(AutoValidationContext context, RequiredIfAttribute requiredIf, string fieldName)
    {
        string message = requiredIf?.ErrorMessage ?? fieldName + " is missing on " + context.ContextName;
        InfoMessageType messageType = requiredIf?.MessageType ?? InfoMessageType.Error;

        if (messageType == InfoMessageType.Error)
            Debug.LogError(message, context.Context);
        else if (messageType == InfoMessageType.Warning)
            Debug.LogWarning(message, context.Context);
        else
            Debug.Log(message, context.Context);
    }
}
