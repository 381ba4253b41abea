// Stand-in for a vCenter server: the session manager's operations (Login, Logout, SessionIsActive) and its properties.
using System;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    internal static class SessionOperations
    {
        public const string CookieName = "vmware_soap_session";

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            ManagedObject sessionManager = state.ByField("sessionManager");
            sessionManager.Properties["currentSession"] = session => session?.ToXml("val");
            sessionManager.Properties["sessionList"] = session => Vim.ArrayOf("val", "UserSession", state.Sessions.Values.Select(s => s.ToXml("UserSession")));
            sessionManager.Properties["defaultLocale"] = session => Vim.Typed("val", "xsd:string", "en");

            soap.Add("Login", call => Login(call, state), anonymous: true);
            soap.Add("Logout", call => Logout(call, state));
            soap.Add("SessionIsActive", call => new[]
            {
                Vim.Field("returnval", state.Sessions.Values.Any(s => s.Key == call.ArgText("sessionID") && s.UserName == call.ArgText("userName")))
            });
        }

        /// <summary>
        /// Checks the user and password the stand-in was started with, opens a session and sets its cookie.
        /// </summary>
        private static XElement[] Login(SoapCall call, VCenterState state)
        {
            string userName = call.ArgText("userName");
            string password;
            if ((userName != state.User || call.ArgText("password") != state.Password)
                && (userName == null || !state.Users.TryGetValue(userName, out password) || call.ArgText("password") != password))
            {
                Console.WriteLine("  login refused for user '{0}'", userName);
                throw new VimFaultException("InvalidLogin", "Cannot complete login due to an incorrect user name or password.");
            }

            DateTime now = DateTime.UtcNow;
            var session = new Session
            {
                Cookie = Guid.NewGuid().ToString("N"),
                Key = Guid.NewGuid().ToString().ToUpperInvariant(),
                UserName = userName,
                LoginTime = now,
                LastActiveTime = now,
                Locale = call.ArgText("locale") ?? "en",
                IpAddress = "127.0.0.1",
                UserAgent = call.Http.GetHeader("User-Agent"),
                CallCount = 1
            };
            state.Sessions[session.Cookie] = session;
            call.HttpResponse.AddHeader("Set-Cookie", CookieName + "=" + session.Cookie + "; Path=/; HttpOnly; Secure");
            Console.WriteLine("  user '{0}' logged in, session {1}", userName, session.Key);
            return new[] { session.ToXml("returnval") };
        }

        private static XElement[] Logout(SoapCall call, VCenterState state)
        {
            state.Sessions.Remove(call.Session.Cookie);
            Console.WriteLine("  user '{0}' logged out, session {1}", call.Session.UserName, call.Session.Key);
            return null;
        }
    }
}
