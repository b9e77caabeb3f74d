using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The tests share Unity's global state, the log and the scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Records each log as "Type: message" from Application.logMessageReceived, and its context object
/// on its way to Unity's log handler, while it is in use.
/// </summary>
public sealed class LogRecorder : ILogHandler, IDisposable
{
    public readonly List<string> Messages = new List<string>();

    public readonly List<Object> Contexts = new List<Object>();

    private readonly ILogHandler _previousHandler = Debug.unityLogger.logHandler;

    public LogRecorder()
    {
        Debug.unityLogger.logHandler = this;
        Application.logMessageReceived += OnLogMessageReceived;
    }

    public void LogFormat(LogType logType, Object context, string format, params object[] args)
    {
        Contexts.Add(context);
        _previousHandler.LogFormat(logType, context, format, args);
    }

    private void OnLogMessageReceived(string condition, string stackTrace, LogType type)
    {
        Messages.Add(type + ": " + condition);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLogMessageReceived;
        Debug.unityLogger.logHandler = _previousHandler;
    }
}

public static class Serialized
{
    /// <summary>
    /// Fills a serialized field, private ones too, the way Unity's loader does.
    /// </summary>
    public static void SetField(object target, string fieldName, object value)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (field != null)
            {
                field.SetValue(target, value);
                return;
            }
        }
    }
}
