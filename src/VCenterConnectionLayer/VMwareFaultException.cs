using System;
using Vim25Api;

namespace VCenterConnectionLayer
{
    /// <summary>
    /// A server call or task failed with a vSphere fault; Fault is that fault, whose type tells
    /// what went wrong.
    /// </summary>
    public class VMwareFaultException : Exception
    {
        public MethodFault Fault { get; private set; }

        public VMwareFaultException(MethodFault fault, string message)
            : base(message)
        {
            Fault = fault;
        }

        public override string ToString()
        {
            return base.ToString() + (Fault != null ? " Fault: " + Fault.GetType().Name : string.Empty);
        }
    }
}
