/*
 * Hands out numeric command ids for outgoing WCF calls and skips Ping calls. A static counter,
 * guarded by a lock, gives ids from 1 upward and wraps back to 1. Each id is stored through
 * CallContextHandler and logged with the call's action.
 */
using Ixdavan.Zalrolin.Common.CallContextHandler;
using Ixdavan.Zalrolin.Common.WebService;
using Ixdavan.Infra.Log;
using System.ServiceModel.Channels;
using System.Runtime.CompilerServices;


namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public static class PeerCommnadIdContext
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private static int s_wcfCommandId = 1;
        private const int c_maxValue = 99999999;

        private static readonly object s_lock = new object();

        public static void SetWcfCommandId(int id)
        {
            CallContextHandler.SetWcfCommandId(id);
        }

        public static void FreeWcfCommandId()
        {
            CallContextHandler.FreeWcfCommandId();
        }

        /// <summary>
        /// This public method sets the command id so the receiving service can see it
        /// </summary>
        /// <param name="request">The request</param>
        public static int StartOutgoingWcfCallWithId(Message request)
        {
            // A Ping action gets -1, with no stored id and no log line, so it uses no counter
            // value.
            if (request.Headers.Action.Contains("/IPing/"))
            {
                return -1;
            }
            
            int tempCommandId;
            lock (s_lock)
            {
                // The current value is handed out and then increased; when the counter reaches
                // c_maxValue it restarts at 1, so ids run from 1 to 99999998.
                tempCommandId = s_wcfCommandId++;

                if (s_wcfCommandId >= c_maxValue)
                {
                    s_wcfCommandId = 1;
                }
            }

            SetWcfCommandId(tempCommandId);

            s_logger.Info($"WcfCommandId = {tempCommandId} Outgoing, Method = {request.Headers.Action}");

            return tempCommandId;
        }
    }
}
