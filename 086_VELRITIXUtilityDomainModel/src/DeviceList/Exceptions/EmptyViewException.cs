#region Using Directives

using System;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.Exceptions
{
    /// <summary>
    /// Exception for cases where you have an empty device view in a device list. 
    /// </summary>
    public sealed class EmptyViewException : Exception
    {
        /// <inheritdoc />
        public EmptyViewException(int viewId) : this($"There are no devices on selected view with ID {viewId}.")
        {
        }

        /// <inheritdoc />
        public EmptyViewException(string message) : base(message)
        {
        }
    }
}
