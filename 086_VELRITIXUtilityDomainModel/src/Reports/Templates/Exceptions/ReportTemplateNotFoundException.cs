using VELRITIX.Utility.DomainModel.Reports.Enums;
using System;

namespace VELRITIX.Utility.DomainModel.Reports.Templates.Exceptions
{
    /// <summary>
    /// Exception thrown when a Report Template is not found in the database
    /// </summary>
    public class ReportTemplateNotFoundException : Exception
    {
        /// <summary>
        /// Carries no message and no template id. Callers tell it apart only by its type.
        /// </summary>
        public ReportTemplateNotFoundException()
        {
        }
    }
}
