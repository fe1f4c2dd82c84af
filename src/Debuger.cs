/*
 * Gates Unity console logging by module: Open marks a DebugType as enabled in a static list, and
 * Log prints only for enabled types, prefixing the message with log type and module. Open must run
 * for a module before its Log calls print; the list and builder are static and shared.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
///   <para>Debuger.</para>
/// </summary>
public class Debuger
{
    /// <summary>
    ///   <para>控制不同模块打开不同的debug.</para>
    /// </summary>
    private static List<int> _openDebugType = new List<int>();

    /// <summary>
    ///   <para>默认字符串.</para>
    /// </summary>
    private static StringBuilder DefaultStringBuilder = new StringBuilder();

    /// <summary>
    ///   <para>打开相应的调试模块.</para>
    /// </summary>
    public static bool Open(DebugType debugType)
    {
        var type = (int) debugType;
        // Types are stored as ints, so a repeated Open leaves the list unchanged and returns
        // false.
        if (!_openDebugType.Contains(type))
        {
            _openDebugType.Add(type);
            return true;
        }

        return false;
    }

    /// <summary>
    ///   <para>输出Log.</para>
    /// </summary>
    /// <param name="logType">Log类型.</param>
    /// <param name="debugType">模块类型.</param>
    /// <param name="message">信息.</param>
    public static void Log(LogType logType, DebugType debugType, object message, Object context = null)
    {
        // Modules never opened are dropped here, before any string is built.
        if (!_openDebugType.Contains((int) debugType))
            return;

        // Clearing the shared builder keeps the previous call's text out of this one.
        DefaultStringBuilder.Length = 0;
        // The message follows the prefix with no space, e.g. Warning, Resource and "x" give
        // "[Warning] [Resource]x".
        DefaultStringBuilder.AppendFormat("[{0}] [{1}]", logType, debugType).Append(message);

        switch (logType)
        {
            case LogType.Error:
            case LogType.Assert:
                Debug.LogError(DefaultStringBuilder.ToString(), context);
                break;
            case LogType.Warning:
                Debug.LogWarning(DefaultStringBuilder.ToString(), context);
                break;
            case LogType.Log:
                Debug.Log(DefaultStringBuilder.ToString(), context);
                break;
            // Exceptions are written as errors, like Error and Assert above.
            case LogType.Exception:
                Debug.LogError(DefaultStringBuilder.ToString(), context);
                break;
        }
    }
}

/// <summary>
/// 模块类型.
/// </summary>
public enum DebugType {
    /// <summary>
    /// 默认类型.
    /// </summary>
    Debug,

    /// <summary>
    /// 日志.
    /// </summary>
    Log,

    /// <summary>
    /// 资源.
    /// </summary>
    Resource,

    /// <summary>
    ///任务类型.
    /// </summary>
    Task,
}
