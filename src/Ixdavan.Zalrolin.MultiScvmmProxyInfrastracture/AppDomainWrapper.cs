using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Policy;
using System.Threading;
using System.Threading.Tasks;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
    public class AppDomainWrapper : IAppDomainWrapper, IDisposable
    {
        public readonly AppDomain AppDomain;

        /// <summary>
        /// instance conataining all the objects wrapped by this instance of AppDomain
        /// We use dictionary instead of List or Array in oder to guarantee 'reference' Equals of Objects as will
        /// as single insatnce of the object per AppDomain.
        /// in cases where the same VMM Server is registered twice on different sites for instance
        /// </summary>
        private readonly Dictionary<string, object> m_wrappedObjects = new Dictionary<string, object>();

        private bool m_disposed = false;
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Public Constructor of AppDomain Wrapper
        /// </summary>
        /// <param name="domainName">Name of the AppDomain</param>
        public AppDomainWrapper(string domainName, string appDomainBaseFolder)
        {
            AppDomainSetup setup = new AppDomainSetup();

            //This is to avoid The FileName or assembly name Microsoft.SystemCenter.Addin ... or one of its dependiences is invlaid error that occurred when adding the system center community addin
            setup.ApplicationBase = appDomainBaseFolder;

            // Proxies are created inside this separate domain so that Dispose can unload their
            // assemblies together with the domain.
            AppDomain = AppDomain.CreateDomain(domainName, null, setup);
        }

        /// <summary>
        /// Creates an instance of the given type using passed args (constructor args)
        /// Returns wrapped created object.
        /// </summary>
        /// <param name="assemblyPath">Prefered assembly to load in AppDomain</param>
        /// <param name="args">args to pass to constructor of the class</param>
        /// <returns>The created object</returns>
        public object CreateWrappedObject(string objectIdentifier, string assemblyPath, object[] args, int timeoutInSec, string timeoutMessage, Type createdType)
        {
            // Each identifier may be created only once per domain. A duplicate is rejected before
            // any creation work starts.
            if (m_wrappedObjects.ContainsKey(objectIdentifier))
            {
                throw new ArgumentOutOfRangeException(string.Format("Given identifier ({0}) for creation of object inside AppDomain was already created in this appdomain ({1})", objectIdentifier, AppDomain.Id));
            }

            Thread startThread = null;
            object wrappedObject = null;
            // Creation runs on a worker task so it can be bounded by the timeout. The worker
            // thread is captured so that it can be aborted if creation hangs.
            Task task = Task.Factory.StartNew(() =>
            {
                try
                {
                    startThread = Thread.CurrentThread;
                    wrappedObject = AppDomain.CreateInstanceFromAndUnwrap(assemblyPath, createdType.FullName, true, BindingFlags.Default, null, args, null, null);
                }
                catch (Exception ex)
                {
                    s_logger.Error(ex, "got exception during proxy creation, Message {0}", new object[] { ex.Message });
                    throw;
                }
            });
            try
            {
                // If the timeout passes, the creating thread is aborted and given up to 5 seconds
                // to stop before the caller receives timeoutMessage. If the worker had not started
                // yet, the thread is still null and nothing is aborted.
                if (!task.Wait(TimeSpan.FromSeconds(timeoutInSec)))
                {
                    startThread?.Abort();
                    startThread?.Join(5000); //Wait for thread to stop. 
                    throw new ScvmmException(timeoutMessage);
                }
            }
            catch (Exception ex)
            {
                s_logger.Error(ex, "got exception during proxy creation, Message {0}", new object[] { ex.Message });
                throw;
            }

            // The object is registered only after creation succeeded within the timeout, so a
            // failed attempt leaves its identifier free to be used again.
            m_wrappedObjects.Add(objectIdentifier, wrappedObject);

            return wrappedObject;
        }

        /// <summary>
        /// Gets the inner object, converted to the requested type
        /// </summary>
        /// <typeparam name="T">Type of object to convert the inner oject to</typeparam>
        /// <returns>>wrapped object in predefined Type in the ProxyParameter</returns>
        public T GetInnerObject<T>(string objectIdentifier)
        {
            if (!m_wrappedObjects.ContainsKey(objectIdentifier))
            {
                throw new ArgumentOutOfRangeException($"AppDomain {AppDomain.Id} does not contain object identified by : {objectIdentifier}");
            }

            // An identifier whose stored object is null also fails this check, because null is
            // never an instance of T.
            if (!(m_wrappedObjects[objectIdentifier] is T))
            {
                throw new InvalidCastException($"Wrapped object could not be converted to requested type {typeof(T).FullName}. ");
            }

            return (T)m_wrappedObjects[objectIdentifier];
        }

        public void Dispose()
        {
            // A second Dispose does nothing, because the domain has already been unloaded.
            if (m_disposed) return;

            // Every wrapped object is disposed before the domain is unloaded, and a failure in one
            // object is only logged so that the others are still disposed.
            foreach (var wrappedObject in m_wrappedObjects.Values)
            {

                try
                {
                    (wrappedObject as IDisposable)?.Dispose();
                }
                catch (Exception ex)
                {
                    s_logger.Error(ex, $"Failed to unload AppDomain ID: {AppDomain.Id}, message: {ex.Message}");
                }
            }

            m_wrappedObjects.Clear();

            try
            {
                // An unload failure is logged and not thrown, and the wrapper is still marked as
                // disposed afterwards.
                AppDomain.Unload(AppDomain);
            }
            catch (Exception ex)
            {
                s_logger.Error(ex, $"Failed to unload AppDomain ID: {AppDomain.Id}, message: {ex.Message}");
            }

            m_disposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
