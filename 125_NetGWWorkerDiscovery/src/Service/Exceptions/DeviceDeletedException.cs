/*
 * Serializable exception named for a deleted device, with a parameterless constructor and a
 * message constructor.
 */
using System;

namespace NetGW.Worker.Discovery.Service.Exceptions
{
    [Serializable]
    public class DeviceDeletedException : Exception
    {
        public DeviceDeletedException()
        {
        }

        public DeviceDeletedException(string message) : base(message)
        {
        }
    }
}
