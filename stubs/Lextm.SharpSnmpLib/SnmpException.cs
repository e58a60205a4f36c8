// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): the library's exceptions.
using System;

namespace Lextm.SharpSnmpLib
{
    /// <summary>
    /// A malformed or unsupported SNMP message or value.
    /// </summary>
    public class SnmpException : Exception
    {
        public SnmpException()
        {
        }

        public SnmpException(string message) : base(message)
        {
        }

        public SnmpException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

namespace Lextm.SharpSnmpLib.Messaging
{
    /// <summary>
    /// No reply came within the time allowed.
    /// </summary>
    public class TimeoutException : OperationException
    {
        public TimeoutException() : base("request timed out")
        {
        }

        public TimeoutException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A request failed on the wire or was answered with an error.
    /// </summary>
    public class OperationException : SnmpException
    {
        public OperationException()
        {
        }

        public OperationException(string message) : base(message)
        {
        }
    }
}
