/*
 * Names a member whose bool value decides whether AutoValidation requires a field, with an
 * optional message and severity. A field is skipped when the member's value equals Negate. By
 * default a field is therefore required only while the member is true, and with Negate set only
 * while it is false. The shorter constructors default to a null message, which makes
 * AutoValidation build its own, and to Error.
 */
using System;
using System.Diagnostics;
using Sirenix.OdinInspector;

[DontApplyToListElements]
[AttributeUsage(AttributeTargets.All)]
[Conditional("UNITY_EDITOR")]
public class RequiredIfAttribute : Attribute
{
    public string MemberName { get; private set; }

    public string ErrorMessage { get; private set; }

    public InfoMessageType MessageType { get; private set; }

    public bool Negate { get; private set; }

    public RequiredIfAttribute(string memberName) : this(memberName, null, InfoMessageType.Error, false)
    {
    }

    public RequiredIfAttribute(string memberName, bool negate) : this(memberName, null, InfoMessageType.Error, negate)
    {
    }

    public RequiredIfAttribute(string memberName, string errorMsg) : this(memberName, errorMsg, InfoMessageType.Error,
        false)
    {
    }

    public RequiredIfAttribute(string memberName, string errorMsg, InfoMessageType msgType, bool negate)
    {
        MemberName = memberName;
        ErrorMessage = errorMsg;
        MessageType = msgType;
        Negate = negate;
    }
}
