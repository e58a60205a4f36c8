using VELRITIX.Utility.DomainModel.Reports.Enums;
using System;

namespace VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions
{
    /// <summary>
    /// Exception thrown when a Report Template with Disabled is selected
    /// </summary>
    public class DisabledException : Exception
    {
        /// <summary>
        /// Carries no message or data. Callers tell it apart only by its type.
        /// </summary>
        public DisabledException()
        {
        }
    }
}
