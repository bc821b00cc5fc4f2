/*
 * Sends messages to the configured System.Diagnostics trace listeners; Error puts the method name
 * first, as in "Load: timed out".
 */
using System.Diagnostics;

namespace ELVABEX.Web.FrameworkLog
{
    public static class Logger
    {
        public static void Info(string message)
        {
            Trace.TraceInformation(message);
        }

        public static void Error(string message, string methodName)
        {
            Trace.TraceError(methodName + ": " + message);
        }
    }
}
