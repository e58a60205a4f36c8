using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace VELRITIX.AccessDevice.DeviceController.SoapServices.SoapWrappers
{
    /// <summary>
    /// Generic implementation for Soap service retrieval list
    /// </summary>
    public abstract class SoapServiceWrapper<T>
    {
        private USERTOKEN_ENTRY _userToken;
        private string _url;
        private int _timeout;

        public USERTOKEN_ENTRY UserToken
        {
            get => _userToken;
            set
            {
                _userToken = value;
                // Passes the new token to the derived class so its underlying service client uses
                // it on later calls.
                UserTokenValueChanged(UserToken); // kind of event
            }
        }

        /// <summary>
        /// Gets string value for URL destination.
        /// </summary>
        public virtual string Url { get => _url; set => _url = value; }

        /// <summary>
        /// Gets the timeout value used when calling a Web service method (in milliseconds).
        /// </summary>
        public virtual int Timeout { get => _timeout; set => _timeout = value; }

        /// <summary>
        /// Get all records from service and build list of their generic representations.
        /// </summary>
        public List<T> GetRecordList()
        {
            var list = new List<T>();
            // When the count is 0 or could not be read, no enumeration is created and an empty
            // list is returned.
            if (GetRecordCount() > 0)
            {
                var enumeration = CreateRecordEnumeration();
                // If retrieval throws, the destroy step below is never reached for this
                // enumeration.
                RetrieveRecordList(enumeration, list);
                // The destroy result is ignored; the records gathered are returned either way.
                DesctroyRecordEnumeration(enumeration);
            }
            return list;
        }

        protected abstract int GetRecordCount();
        protected abstract int CreateRecordEnumeration();
        protected abstract void RetrieveRecordList(int enumeration, List<T> list);
        protected abstract bool DesctroyRecordEnumeration(int enumeration);
        public abstract T SearchRecordById(string id);
        protected abstract void UserTokenValueChanged(USERTOKEN_ENTRY userToken);
    }
}
