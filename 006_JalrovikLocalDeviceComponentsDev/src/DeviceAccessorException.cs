/*
 * Defines exceptions that carry the printer and port names of a failing connection alongside the
 * usual message and inner exception. ToString puts those names in front of the base text in the
 * form "[printer:port] ...". The three subclasses add no data of their own; they let callers tell
 * a failed or lost connection, a timeout and an empty get-next walk apart by type while still
 * catching all of them as DeviceAccessorException.
 */
using System;

namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    public class DeviceAccessorException : Exception
    {
        public DeviceAccessorException(string printerName, string portName)
        {
            PrinterName = printerName;
            PortName = portName;
        }

        public DeviceAccessorException(string printerName, string portName, string message) : base(message)
        {
            PrinterName = printerName;
            PortName = portName;
        }

        public DeviceAccessorException(string printerName, string portName, string message, Exception innerException) : base(message, innerException)
        {
            PrinterName = printerName;
            PortName = portName;
        }

        public override string ToString()
        {
            // A null name formats as empty, so a missing printer name gives "[:USB001] " followed
            // by the base text.
            return string.Format("[{0}:{1}] {2}", PrinterName, PortName, base.ToString());
        }

        public string PortName { get; private set; }
        public string PrinterName { get; private set; }
    }

    public class ConnectionFailureException : DeviceAccessorException
    {
        public ConnectionFailureException(string printerName, string portName, string message, Exception innerException) : base(printerName, portName, message, innerException)
        {
        }
    }

    public class ConnectionTimeoutException : DeviceAccessorException
    {
        public ConnectionTimeoutException(string printerName, string portName, string message, Exception innerException) : base(printerName, portName, message, innerException)
        {
        }
    }

    public class NoSuchNameException : DeviceAccessorException
    {
        public NoSuchNameException(string printerName, string portName, string message, Exception innerException) : base(printerName, portName, message, innerException)
        {
        }
    }
}
