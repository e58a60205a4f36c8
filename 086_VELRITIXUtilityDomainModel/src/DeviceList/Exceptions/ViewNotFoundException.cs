#region Using Directives

using System;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.Exceptions
{

    /// <summary>
    /// Exception for cases where you search for a device list view, but it cannot be found in the database.
    /// </summary>
    public sealed class ViewNotFoundException : Exception
    {
        /// <inheritdoc />
        public ViewNotFoundException(int viewId) : this($"View with {viewId} ID cannot be found.")
        {
        }

        /// <inheritdoc />
        public ViewNotFoundException(string message) : base(message)
        {
        }
    }
}
