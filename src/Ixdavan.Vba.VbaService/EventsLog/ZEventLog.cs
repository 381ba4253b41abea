/*
 * Writes text or an exception to the Windows Application event log under the "Vba Service" source,
 * creating that source first if it is missing. An exception becomes two entries: its message, then
 * its stack trace.
 */
using System;
using System.Diagnostics;

namespace Ixdavan.Vba.VbaService.EventsLog
{
    public static class ZEventLog
    {
        public static void WriteEvent(string text)
        {
            if (!EventLog.SourceExists("Vba Service"))
            {
                EventLog.CreateEventSource("Vba Service", "Application");
            }

            EventLog.WriteEntry("Vba Service", text);
        }

        public static void WriteEvent(Exception ex)
        {
            if (!EventLog.SourceExists("Vba Service"))
            {
                EventLog.CreateEventSource("Vba Service", "Application");
            }

            EventLog.WriteEntry("Vba Service", ex.Message);
            EventLog.WriteEntry("Vba Service", ex.StackTrace);
        }
    }
}
