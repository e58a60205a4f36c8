using System;

namespace VELRITIX.Utility.DomainModel.HyPASApplications.Exceptions
{
    /// <summary>
    /// Exception occurs when package is installed/upgraded on device
    /// </summary>
    public class HyPASPackageException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public HyPASPackageException()
        {
        }
    }
}
