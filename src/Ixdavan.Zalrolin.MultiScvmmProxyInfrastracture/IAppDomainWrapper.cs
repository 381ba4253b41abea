/*
 * Contract for an isolated domain that creates objects from an assembly path under a timeout,
 * returns them by identifier later, and is disposable.
 */
using System;
using Ixdavan.Infra;
using Ixdavan.Infra.Diagnostics.Monitoring;
using Ixdavan.Infra.Extensions;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
	public interface IAppDomainWrapper : IDisposable
    {
        object CreateWrappedObject(string objectIdentifier, string assemblyPath, object[] args, int timeoutInSec, string timeoutMessage, Type createdType);

		T GetInnerObject<T>(string objectIdentifier);
	}
}
