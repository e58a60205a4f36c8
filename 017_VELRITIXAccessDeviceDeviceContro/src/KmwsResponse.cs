/*
 * Holds one call's result: a value, an error flag and an error message. KmwsErrorResponse produces
 * the error form, with no value and the flag set.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController {
    public class KmwsResponse 
    {
        private Object value = null;
        private bool isError = false;
        private string errorString = null;
        public Object Value 
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
        public string ValueAsString
        {
            get
            {
                // Returns null when the stored value is not a string. The setter writes the same
                // field as Value.
                return value as string;
            }
            set
            {
                this.value = value;
            }
        }
        public bool IsError
        {
            get
            {
                return isError;
            }
            set
            {
                isError = value;
            }
        }
        public string ErrorString
        {
            get
            {
                return errorString;
            }
            set
            {
                errorString = value;
            }
        }

        public KmwsResponse() 
        {
        }
    }

    public class KmwsErrorResponse : KmwsResponse 
    {
        public KmwsErrorResponse(string message)
        {
            this.Value = null;
            this.IsError = true;
            this.ErrorString = message;
        }
    }
}
