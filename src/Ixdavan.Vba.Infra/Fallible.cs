using System;

namespace Ixdavan.Vba.Infra
{
    /// <summary>
    /// A value, or the exception that prevented it.
    /// </summary>
    public class Fallible<T>
    {
        public Fallible(T value)
        {
            Object = value;
        }

        public Fallible(Exception exception)
        {
            Exception = exception;
        }

        public bool IsValid => Exception == null;

        public Exception Exception { get; }

        public T Object { get; }

        /// <summary>
        /// The value; reading it from a failed Fallible throws its exception's wrapper.
        /// </summary>
        public T Value
        {
            get
            {
                if (!IsValid)
                {
                    throw new InvalidOperationException("No value: " + Exception.Message, Exception);
                }
                return Object;
            }
        }

        public static implicit operator Fallible<T>(Exception exception)
        {
            return new Fallible<T>(exception);
        }

        public override string ToString()
        {
            return IsValid ? Convert.ToString(Object) : "Failed: " + Exception.Message;
        }
    }
}
