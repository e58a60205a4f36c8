/*
 * Pairs an exception with a NetworkGroupErrorCode; the one-argument constructor fetches its
 * message from the ErrorMessageCatalog singleton and chains to the two-argument one.
 */
using System;
using AuthSettings;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Exceptions
{
    public class PACControllerException : Exception
    {
        private NetworkGroupErrorCode _errorCode;

        public NetworkGroupErrorCode ErrorCode
        {
            get { return this._errorCode; }
            private set { this._errorCode = value; }
        }

        /// <summary>
        /// The catalog lookup runs before the base constructor, so a throwing lookup surfaces
        /// instead of this exception.
        /// </summary>
        public PACControllerException(NetworkGroupErrorCode errorCode)
            : this(errorCode, ErrorMessageCatalog.GetInstance().GetMessage(errorCode))
        {

        }

        public PACControllerException(NetworkGroupErrorCode errorCode, string message)
            : base (message)
        {
            ErrorCode = errorCode;
        }
    }
}
