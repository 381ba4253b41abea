/*
 * Defines the exception types for this namespace. VMBasicsException extends IxdavanException, and
 * every other type here derives from it, so one catch of VMBasicsException handles all of them.
 * Each type repeats the same four constructors because C# constructors are not inherited: no
 * arguments, a message, a message with an inner exception, and the serialization constructor.
 * VMBasicsConnectionNotAuthenticatedException is the only type one level deeper, under
 * VMBasicsConnectionException. Each class is marked Serializable so it can be rebuilt from a
 * serialization stream.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ixdavan.Infra;

namespace VCenterConnectionLayer
{
    /// <summary>
    /// Root of this hierarchy. A catch of this type also catches every other exception declared
    /// here, and an IxdavanException catch also catches this one.
    /// </summary>
    [Serializable]
    public class VMBasicsException : IxdavanException
    {
        public VMBasicsException() {}
        public VMBasicsException(string message) : base(message) {}
        public VMBasicsException(string message, Exception innerException) : base(message, innerException) {}
        /// <summary>
        /// The serialization formatter calls this when deserializing. It only forwards to the base,
        /// which is enough because these types add no fields of their own.
        /// </summary>
        public VMBasicsException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// Derives straight from VMBasicsException, so a VMBasicsConnectionException handler does not
    /// catch it.
    /// </summary>
    [Serializable]
    public class VMBasicsHostNotConnectedException : VMBasicsException
    {
        public VMBasicsHostNotConnectedException() {}
        public VMBasicsHostNotConnectedException(string message) : base(message) {}
        public VMBasicsHostNotConnectedException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsHostNotConnectedException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// Separate from VMBasicsConnectionNotAuthenticatedException: neither derives from the other,
    /// so a catch for one does not catch the other.
    /// </summary>
    [Serializable]
    public class VMBasicsSessionNotAuthenticatedException : VMBasicsException
    {
        public VMBasicsSessionNotAuthenticatedException() {}
        public VMBasicsSessionNotAuthenticatedException(string message) : base(message) {}
        public VMBasicsSessionNotAuthenticatedException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsSessionNotAuthenticatedException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// A direct VMBasicsException subclass with no fields of its own; besides an optional inner
    /// exception, the message is its only payload.
    /// </summary>
    [Serializable]
    public class VMBasicsInvalidCredentialsException : VMBasicsException
    {
        public VMBasicsInvalidCredentialsException() {}
        public VMBasicsInvalidCredentialsException(string message) : base(message) {}
        public VMBasicsInvalidCredentialsException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsInvalidCredentialsException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// Not a base of the more specific not-found types below (datacenter, VM, host, device, file).
    /// Each of those derives from VMBasicsException directly, so catching this type misses them.
    /// </summary>
    [Serializable]
    public class VMBasicsObjectNotFoundException : VMBasicsException
    {
        public VMBasicsObjectNotFoundException() {}
        public VMBasicsObjectNotFoundException(string message) : base(message) {}
        public VMBasicsObjectNotFoundException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsObjectNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// Base of VMBasicsConnectionNotAuthenticatedException, so a catch of this type also handles
    /// that one.
    /// </summary>
    [Serializable]
    public class VMBasicsConnectionException : VMBasicsException
    {
        public VMBasicsConnectionException() {}
        public VMBasicsConnectionException(string message) : base(message) {}
        public VMBasicsConnectionException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsConnectionException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// The only two-level subclass here; handlers for VMBasicsConnectionException and for
    /// VMBasicsException both catch it.
    /// </summary>
    [Serializable]
    public class VMBasicsConnectionNotAuthenticatedException : VMBasicsConnectionException
    {
        public VMBasicsConnectionNotAuthenticatedException() {}
        public VMBasicsConnectionNotAuthenticatedException(string message) : base(message) {}
        public VMBasicsConnectionNotAuthenticatedException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsConnectionNotAuthenticatedException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// Unlike the other names here it lacks the VMBasics prefix, yet it derives from
    /// VMBasicsException like them.
    /// </summary>
    [Serializable]
    public class GetVmInfoDuringChangeException : VMBasicsException
    {
        public GetVmInfoDuringChangeException() { }
        public GetVmInfoDuringChangeException(string message) : base(message) { }
        public GetVmInfoDuringChangeException(string message, Exception innerException) : base(message, innerException) { }
        public GetVmInfoDuringChangeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Derives from VMBasicsException directly, not from VMBasicsObjectNotFoundException.
    /// </summary>
    [Serializable]
    public class VMBasicsDatacenterNotFoundException : VMBasicsException
    {
        public VMBasicsDatacenterNotFoundException() {}
        public VMBasicsDatacenterNotFoundException(string message) : base(message) {}
        public VMBasicsDatacenterNotFoundException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsDatacenterNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
    /// <summary>
    /// OvfDeployer throws this before any import work starts, when the target folder already holds
    /// an entity with the new name.
    /// </summary>
    [Serializable]
    public class VMBasicsVMAlreadyExistsException : VMBasicsException
    {
        public VMBasicsVMAlreadyExistsException() { }
        public VMBasicsVMAlreadyExistsException(string message) : base(message) { }
        public VMBasicsVMAlreadyExistsException(string message, Exception innerException) : base(message, innerException) { }
        public VMBasicsVMAlreadyExistsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Sits beside VMBasicsObjectNotFoundException in the hierarchy rather than under it.
    /// </summary>
    [Serializable]
    public class VMBasicsVMNotFoundException : VMBasicsException
    {
        public VMBasicsVMNotFoundException() {}
        public VMBasicsVMNotFoundException(string message) : base(message) {}
        public VMBasicsVMNotFoundException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsVMNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// Separate from VMBasicsHostNotConnectedException; neither type derives from the other.
    /// </summary>
    [Serializable]
    public class VMBasicsHostNotFoundException : VMBasicsException
    {
        public VMBasicsHostNotFoundException() {}
        public VMBasicsHostNotFoundException(string message) : base(message) {}
        public VMBasicsHostNotFoundException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsHostNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// Carries only a message and an optional inner exception, so handlers can learn which device
    /// was missing only from the message text.
    /// </summary>
    [Serializable]
    public class VMBasicsDeviceNotFoundException : VMBasicsException
    {
        public VMBasicsDeviceNotFoundException() {}
        public VMBasicsDeviceNotFoundException(string message) : base(message) {}
        public VMBasicsDeviceNotFoundException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsDeviceNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// Derives from VMBasicsException directly and has the same four constructors as its siblings.
    /// </summary>
    [Serializable]
    public class VMBasicsInvalidPowerException : VMBasicsException
    {
        public VMBasicsInvalidPowerException() {}
        public VMBasicsInvalidPowerException(string message) : base(message) {}
        public VMBasicsInvalidPowerException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsInvalidPowerException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// Unrelated to System.IO.FileNotFoundException, which OvfDeployer throws when the OVF
    /// descriptor is missing, so a catch of this type does not handle that case.
    /// </summary>
    [Serializable]
    public class VMBasicsFileNotFoundException : VMBasicsException
    {
        public VMBasicsFileNotFoundException() {}
        public VMBasicsFileNotFoundException(string message) : base(message) {}
        public VMBasicsFileNotFoundException(string message, Exception innerException) : base(message, innerException) {}
        public VMBasicsFileNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }

    /// <summary>
    /// OvfDeployer.Execute throws this when the import spec's file items add up to zero bytes,
    /// before any lease is requested.
    /// </summary>
    [Serializable]
    public class VMBasicsOfvImportSpecCreationException : VMBasicsException
    {
        public VMBasicsOfvImportSpecCreationException() { }
        public VMBasicsOfvImportSpecCreationException(string message) : base(message) { }
        public VMBasicsOfvImportSpecCreationException(string message, Exception innerException) : base(message, innerException) { }
        public VMBasicsOfvImportSpecCreationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Distinct from VmInstanceUuidIsNullException. Neither derives from the other, so handling
    /// both needs two catch clauses or a shared VMBasicsException catch.
    /// </summary>
    [Serializable]
    public class VmUuidIsNullException : VMBasicsException
    {
        public VmUuidIsNullException() { }
        public VmUuidIsNullException(string message) : base(message) { }
        public VmUuidIsNullException(string message, Exception innerException) : base(message, innerException) { }
        public VmUuidIsNullException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Like the rest it is Serializable and adds no members beyond its constructors.
    /// </summary>
    [Serializable]
    public class VmInstanceUuidIsNullException : VMBasicsException
    {
        public VmInstanceUuidIsNullException() { }
        public VmInstanceUuidIsNullException(string message) : base(message) { }
        public VmInstanceUuidIsNullException(string message, Exception innerException) : base(message, innerException) { }
        public VmInstanceUuidIsNullException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

}
