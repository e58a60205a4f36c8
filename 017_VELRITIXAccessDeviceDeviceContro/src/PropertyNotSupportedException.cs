/*
 * Exception that carries an unsupported property id both in its public PropertyId field and in its
 * message text.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController
{
    public class PropertyNotSupportedException : Exception
    {
        public long PropertyId;
		
        public PropertyNotSupportedException(long propertyId): base($"Property {propertyId} is not supported")
		{    
            PropertyId = propertyId;
		}
    }
}
