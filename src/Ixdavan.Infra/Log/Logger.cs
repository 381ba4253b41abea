using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Ixdavan.Infra.Log
{
    /// <summary>
    /// Severity for <see cref="Logger.Log(LogLevel, string)"/>.
    /// </summary>
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warning,
        Error,
        Fatal
    }

    /// <summary>
    /// The product's logger: NLog's logger, with the product's own LogLevel.
    /// </summary>
    public class Logger : NLog.Logger
    {
        public void Log(LogLevel level, string message)
        {
            Log(ToNLogLevel(level), message);
        }

        /// <summary>
        /// Logs the message as it is (no format arguments), with the method it comes from.
        /// </summary>
        public void Info(string nonFormattableMessage, Exception exception = null, string methodName = null)
        {
            LogWithMethod(NLog.LogLevel.Info, exception, nonFormattableMessage, methodName);
        }

        public void Error(string nonFormattableMessage, Exception exception = null, string methodName = null)
        {
            LogWithMethod(NLog.LogLevel.Error, exception, nonFormattableMessage, methodName);
        }

        public void Error(Exception exception, string nonFormattableMessage, string methodName)
        {
            LogWithMethod(NLog.LogLevel.Error, exception, nonFormattableMessage, methodName);
        }

        public void Warn(Exception exception, string nonFormattableMessage, string methodName)
        {
            LogWithMethod(NLog.LogLevel.Warn, exception, nonFormattableMessage, methodName);
        }

        private void LogWithMethod(NLog.LogLevel level, Exception exception, string message, string methodName)
        {
            string text = methodName == null ? message : methodName + ": " + message;
            Log(new NLog.LogEventInfo(level, Name, null, text, null, exception));
        }

        private static NLog.LogLevel ToNLogLevel(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Trace: return NLog.LogLevel.Trace;
                case LogLevel.Debug: return NLog.LogLevel.Debug;
                case LogLevel.Info: return NLog.LogLevel.Info;
                case LogLevel.Warning: return NLog.LogLevel.Warn;
                case LogLevel.Error: return NLog.LogLevel.Error;
                default: return NLog.LogLevel.Fatal;
            }
        }
    }

    /// <summary>
    /// Hands out loggers named after the calling class; the configuration is NLog's (NLog.config
    /// beside the program).
    /// </summary>
    public static class LogManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Logger GetCurrentClassLogger()
        {
            return GetLoggerOfFrame(2);
        }

        /// <summary>
        /// skipFrames counts the frames above the caller whose class names the logger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Logger GetCurrentClassLogger(int skipFrames)
        {
            return GetLoggerOfFrame(2 + skipFrames);
        }

        public static void Flush()
        {
            NLog.LogManager.Flush();
        }

        private static Logger GetLoggerOfFrame(int frame)
        {
            Type type = new StackFrame(frame, false).GetMethod()?.DeclaringType;
            string name = type == null ? "Ixdavan" : type.FullName;
            return (Logger)NLog.LogManager.GetLogger(name, typeof(Logger));
        }
    }
}
