/*
 * Writes messages to the Unity console. It can prefix each message with the type and method name
 * of whoever called Log, found by walking the current stack trace.
 */
namespace Assets.Scripts.Common.Services
{
    using System.Diagnostics;
    using System.Reflection;
    using System.Text;
    using UnityEngine;
    using Debug = UnityEngine.Debug;

    public class LoggerService
    {
        /// <summary>
        /// When true, the caller's [Type.Method] goes on its own line before the message. The
        /// caller lookup in Log runs either way.
        /// </summary>
        public static bool IsMultiLine = false;

        public static void Log(string message)
        {
            string callerType = GetCallerType();
            string callerMethod = GetCallerMethod();
            var logMessage = new StringBuilder();

            if (IsMultiLine)
            {
                logMessage.AppendLine(string.Format("[{0}.{1}]", callerType, callerMethod));
            }

            logMessage.Append(message);
            Debug.Log(logMessage.ToString());
        }

        private static string GetCallerMethod()
        {
            var stackTrace = new StackTrace();
            // Frame 0 is this method and frame 1 is Log, so frame 2 is Log's caller. This only
            // holds when this method is called directly from Log.
            string methodName = stackTrace.GetFrame(2).GetMethod().Name;
            return methodName;
        }

        private static string GetCallerType()
        {
            var stackTrace = new StackTrace();
            MethodBase method = stackTrace.GetFrame(2).GetMethod();
            // Falls back to the runtime type name of the MethodBase object when the method has no
            // declaring type.
            string methodTypeName = method.DeclaringType != null ? method.DeclaringType.Name : method.GetType().Name;
            return methodTypeName;
        }
    }
}
