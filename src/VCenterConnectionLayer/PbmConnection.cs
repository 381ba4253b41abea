/*
 * Wraps a client for the storage policy (PBM) service that reuses an existing vCenter session
 * instead of logging in itself. The constructor only builds the service instance reference.
 * Connect creates the PbmService, sends the session cookie's value as the vcSessionHeader, fetches
 * the service content, and then stores the cookie in a fresh cookie container. The ProfileManager
 * and PlacementSolver properties read from that content, so they are usable only between a
 * successful Connect and the next Disconnect.
 */
using System.Net;
using PbmApi;
using Vim25Api;
using Ixdavan.Infra.Log;

namespace VCenterConnectionLayer
{
    public class PbmConnection    
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public enum ConnectionState
        {
            Connected = 0,
            Disconnected = 1
        }

        public PbmService _service;
        protected ConnectionState _state;
        protected PbmServiceInstanceContent _sic;
        protected ManagedObjectReference _svcRef;

        public const string StorageTypeString = "STORAGE";

        /// <summary>
        /// Describes the storage resource type; its resourceType is filled with StorageTypeString
        /// in the constructor.
        /// </summary>
        public PbmProfileResourceType StorageResourceType = new PbmProfileResourceType();

        #region Constructors
        
        public PbmConnection(string svcRefVal)
        {
            _state = ConnectionState.Disconnected;
            _svcRef = new ManagedObjectReference();
            _svcRef.type = "PbmServiceInstance";
            _svcRef.Value = svcRefVal;
            StorageResourceType.resourceType = StorageTypeString;
        }

        #endregion

        /// <summary>
        /// Connect to the storage policy service at the specified url,
        /// reusing the session cookie of an already logged-in connection.
        /// </summary>
        /// <param name="url">server name eg: https://[serverName]/pbm/sdk</param>
        /// <param name="cookie">Logged session need have a same session Cookie obtained from Logged connection</param>
        public void Connect
            (
            string url,
            Cookie cookie
            )
        {
            // Reconnecting drops any previous service first, so one instance does not keep an old
            // client alongside the new one.
            if (_service != null)
            {
                Disconnect();
            }

            _service = new PbmService();
            _service.Proxy = null;
            _service.Url = url;
            // Timeout is in milliseconds, so 1800000 ms allows 30 minutes per call.
            _service.Timeout = 1800000;

            vcSessionCookie sessionCookie = new vcSessionCookie();
            sessionCookie.cookie = cookie.Value;
            _service.vcSessionHeader = sessionCookie;

            // This call needs the session header set above to succeed. If it returns null or
            // throws, _state stays Disconnected because it is only set at the end.
            _sic = _service.PbmRetrieveServiceContent(_svcRef);
            if (_sic == null)
            {
                s_logger.Debug(
                    $"PbmServiceInstanceContent is null. cookie name is {cookie.Name}",
                    nameof(Connect)
                );

                throw new System.Exception("service content is null");
            }
            _service.CookieContainer = new CookieContainer();
            _service.CookieContainer.Add(cookie);

            _state = ConnectionState.Connected;
        }

        public PbmService Service
        {
            get { return (_service); }
        }

        public ManagedObjectReference ServiceRef
        {
            get { return (_svcRef); }
        }

        public PbmServiceInstanceContent ServiceContent
        {
            get { return _sic; }
        }

        /// <summary>
        /// Throws NullReferenceException when _sic is null, which is the case before Connect
        /// succeeds and after Disconnect.
        /// </summary>
        public ManagedObjectReference ProfileManager
        {
            get { return _sic.profileManager; }
        }

        public ManagedObjectReference PlacementSolver
        {
            get { return _sic.placementSolver; }
        }

        public ConnectionState State
        {
            get { return (_state); }
        }

        /// <summary>
        /// Does nothing when no service exists; otherwise it disposes the service and clears the
        /// content and the state.
        /// </summary>
        public void Disconnect()
        {
            if (_service != null)
            {
                _service.Dispose();
                _service = null;
                _sic = null;
                _state = ConnectionState.Disconnected;
            }
        }
    }
}
