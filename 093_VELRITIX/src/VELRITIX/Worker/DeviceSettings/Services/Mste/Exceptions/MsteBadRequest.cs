/*
 * Exception for an MSTE request that cannot be processed; MsteXmlValidator throws it when the root
 * tag of an XML document names no known settings category.
 */
using System;

namespace VELRITIX.Worker.DeviceSettings.Services.Mste.Exceptions
{
    public class MsteBadRequest : Exception
    {
        public MsteBadRequest()
        {
        }

        public MsteBadRequest(string message) : base(message)
        {
        }

        public MsteBadRequest(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
