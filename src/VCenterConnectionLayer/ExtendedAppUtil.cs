/*
 * Holds a vSphere SOAP connection and a PBM connection, each built from its own URL. Password
 * login connects to vSphere, then decides from the API version and a tweak setting whether PBM is
 * used, and if so logs PBM in with the vSphere session cookie. Credentials are stored only after
 * that sequence succeeds, which lets the parameterless connect log in again. SOAP faults from
 * password login are mapped to typed exceptions through s_soapFaultsToExceptions, and other
 * failures are rethrown as ArgumentException wrapping the cause.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Vim25Api;
using Ixdavan.Infra;
using Ixdavan.Infra.Log;
using System.Reflection;
namespace VCenterConnectionLayer
{
    public class ExtendedAppUtil
    {
        /// <summary>
        /// The connection object
        /// </summary>
        public SvcConnectionV25 _connection;
        //These objects are set up based on the service url given

        private ServiceUtilV25 _svcUtil;
        private PbmConnection _pbmConnection;
        private ServicePbmUtil _svcPbmUtil;
        /// <summary>
        /// _userName and _password stay null until a password login completes, and the
        /// parameterless connect relies on that null.
        /// </summary>
        private string _cname;
        private string _userName;
        private string _password;

        /// <summary>
        /// Recomputed on every connect, so it reflects the most recent login.
        /// </summary>
        private bool _pbmExist = false;
        private string _pbmurl = "";
        private string _url = "";

        private Logger m_logger = LogManager.GetCurrentClassLogger(0);

        /// <summary>
        /// Only creates the connection and utility objects, without any network call. The PBM
        /// objects are built even if PBM later turns out to be unused.
        /// </summary>
        public ExtendedAppUtil(string name, string url, string pbmUrl)
        {
            this._cname = name;
            this._pbmurl = pbmUrl;
            this._url = url;
            this._connection = new SvcConnectionV25("ServiceInstance");
            this._svcUtil = new ServiceUtilV25(url, this._connection);

            this._pbmConnection = new PbmConnection("ServiceInstance");
            this._svcPbmUtil = new ServicePbmUtil(this._pbmurl, this._pbmConnection);
        }

        /// <summary>
        /// Connect to the service
        /// </summary>
        public  void connect(string userName, string password)
        {
            m_logger.Info("Started ");
            try
            {

                GetServiceUtilV25().ClientConnect(userName, password);
                TryToInitiatePbmService();
                // PBM login reuses the vSphere session cookie, so it is attempted only when that
                // session produced at least one cookie.
                if (_pbmExist && GetServiceConnectionV25().Service.CookieContainer.Count > 0)
                {
                    PbmTestConnectivity();
                }
                // Stored after the login calls, so a failed attempt keeps any earlier credentials.
                _userName = userName;
                _password = password;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                m_logger.Warn("SoapException connecting in : " + getAppName());
                // Fault names are looked up in s_soapFaultsToExceptions, and credentials are not
                // stored on this path.
                SoapExceptionUtils.ProcessSoapException(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, s_soapFaultsToExceptions);
            }
            catch (Exception e)
            {
                m_logger.Warn(e, "Exception connecting in : " + getAppName());
                throw new ArgumentException("Exception running : " + getAppName(), e);
            }
        }

        /// <summary>
        /// Does nothing until a password login has succeeded. After disConnect it can log in again,
        /// since the credentials are kept.
        /// </summary>
        public void connect()
        {
            if (_userName != null)
            {
                connect(_userName, _password);
            }
        }

        private void TryToInitiatePbmService()
        {
            // An apiVersion such as "6.7" or "5.5" counts, while "5.1" or "4.1" does not. Missing
            // ServiceContent counts as false.
            this._pbmExist = IsApiVersionHigherThen55(_connection.ServiceContent);

            // The tweak must also equal 1 for PBM to be used.
            _pbmExist &= Tweaks.Get<ZTweaksRepository>().IsPbmEnabled.Value == 1;

            m_logger.Info("pbm exist: " + _pbmExist.ToString());
        }

        private bool IsApiVersionHigherThen55(ServiceContent service)
        {
            if (service != null)
            {
                return !service.about.apiVersion.StartsWith("5.1") && !service.about.apiVersion.StartsWith("4");  
            }

            return false;
        }

        /// <summary>
        /// Returns the first cookie matching the URL when the container holds any cookie, otherwise
        /// an empty Cookie. Indexing assumes that at least one stored cookie matches the URL.
        /// </summary>
        public Cookie GetCookie(string url)
        {
            if (_connection.Service.CookieContainer.Count > 0)
            {
                return _connection.Service.CookieContainer.GetCookies(new Uri(url))[0];
            }
            return new Cookie();
        }

        /// <summary>
        /// Same rule as GetCookie, applied to the PBM connection's cookie container.
        /// </summary>
        public Cookie GetPbmCookie(string url)
        {
            if (GetPbmServiceConnection().Service.CookieContainer.Count > 0)
            {
                Cookie cookie = GetPbmServiceConnection().Service.CookieContainer.GetCookies(new Uri(url))[0];
                return cookie;
            }

            return new Cookie();
        }

        /// <summary>
        /// Connect to the service
        /// </summary>
        public void connect(Cookie cookie)
        {
            m_logger.Info("Started ");
            try
            {
                GetServiceUtilV25().ClientConnect(cookie);
                TryToInitiatePbmService();
                if (_pbmExist)
                {
                    PbmTestConnectivity(cookie);
                }
            }
            catch (Exception e)
            {
                m_logger.Warn(e, "Exception connecting in : " + getAppName());
                throw new ArgumentException("Exception running : " + this.getAppName(), e);
            }
        }

        public bool PbmTestConnectivity()
        {
            return PbmTestConnectivity(GetCookie(GetServiceUtilV25().Url));
        }

        /// <summary>
        /// Keeps the current PBM session if it is connected and its cookie value equals the given
        /// one, otherwise logs PBM in with that cookie. Failures are logged and reported as false
        /// instead of thrown, so connect continues without PBM.
        /// </summary>
        private bool PbmTestConnectivity(Cookie cookie)
        {
            if (_svcPbmUtil.IsConnected() && GetPbmCookie(_pbmurl).Value == cookie.Value)
            {
                m_logger.Info($"Pbm is Connected . Session Cookie matches PbmCookie ");
                return true;
            }
            else
            {
                try
                {
                    m_logger.Info($"Connect to pbm:{_svcPbmUtil.IsConnected()} ");
                    _svcPbmUtil.ClientConnect(cookie);
                    m_logger.Info($"Pbm Connected:{_svcPbmUtil.IsConnected()} ");
                    return _svcPbmUtil.IsConnected();
                }
                catch (Exception e)
                {
                    m_logger.Warn("Pbm failed to connect. Exception connecting in : {0}. Error: {1} ", getAppName(), e.Message );
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the ServiceUtil Object
        /// </summary>
        /// <returns>ServiceUtilV25 object</returns>
        public ServiceUtilV25 GetServiceUtilV25()
        {
            return _svcUtil;
        }

        /// <summary>
        /// Returns the Service Connection Object
        /// </summary>
        /// <returns>SvcConnection object</returns>
        public SvcConnectionV25 GetServiceConnectionV25()
        {
            return _connection;
        }

        public PbmConnection GetPbmServiceConnection()
        {
            return _pbmConnection;
        }

        public ServicePbmUtil GetServicePbmUtil()
        {
            return _svcPbmUtil;
        }

        /// <summary>
        /// To disconnect from the service
        /// </summary>
        public void disConnect()
        {
            // Only the vSphere session is disconnected here, and the PBM connection object is left
            // as it is.
            m_logger.Info("Ended " + getAppName());
            try
            {
                GetServiceUtilV25().ClientDisconnect();
            }
            catch (Exception e)
            {
                m_logger.Warn(e, "Exception disconnecting in : " + getAppName());
                throw new ArgumentException("Exception running : " + this.getAppName(), e);
            }
        }

        /// <summary>
        /// Returns the name given at construction
        /// </summary>
        /// <returns>Returns the application name</returns>
        public string getAppName()
        {
            return _cname;
        }
        public bool PbmExist { get { return _pbmExist; } } 

        /// <summary>
        /// Maps SOAP fault names to the exception types raised from password login.
        /// </summary>
        private static Dictionary<string, Type> s_soapFaultsToExceptions = new Dictionary<string, Type>
        {
            {"NotAuthenticatedFault", typeof(VMBasicsConnectionNotAuthenticatedException)},
            {"InvalidLoginFault", typeof(VMBasicsInvalidCredentialsException)},
        };
    }
}
