/*
 * Holds a SOAP method name, which must not be null or empty, and an ordered list of SoapValue
 * parameters that callers add to, clear or replace.
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    #region SoapInvokeParams
    public class SoapInvokeParams
    {
        private string methodName;
        private List<SoapValue> parameters;

        public SoapInvokeParams(string methodName)
        {
            if (methodName == null ||
                methodName.Equals(string.Empty))
            {
                throw new ArgumentException("Argument cannot be null or empty", "methodName");
            }
            this.methodName = methodName;
            parameters = new List<SoapValue>();
        }
        /// <summary>
        /// The list is stored by reference, not copied. If it is null, AddParameter and
        /// ClearParameters throw until a list is assigned.
        /// </summary>
        public SoapInvokeParams(string methodName, List<SoapValue> parameters)
            : this(methodName)
        {
            this.parameters = parameters;
        }

        public string MethodName
        {
            get { return methodName; }
        }
        public List<SoapValue> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public void AddParameter(SoapValue parameter)
        {
            parameters.Add(parameter);
        }
        public void ClearParameters()
        {
            parameters.Clear();
        }
    }
    #endregion
}
