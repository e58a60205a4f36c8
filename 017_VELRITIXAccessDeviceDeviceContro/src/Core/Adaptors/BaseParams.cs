using System;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors
{
    public class BaseParams
    {
        #region Attributes

        /// <summary>
        /// The only constructor rejects null or empty, so this default is always replaced. The
        /// setter has no such check.
        /// </summary>
        private string address = "127.0.0.1";

        #endregion

        #region Constructors

        public BaseParams(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                throw new System.ArgumentException("Address field cannot be null or empty.");
            }

            this.address = address;
        }

        #endregion

        #region Methods

        public string Address
        {
            get => address;
            set => address = value;
        }

        #endregion
    }
}
