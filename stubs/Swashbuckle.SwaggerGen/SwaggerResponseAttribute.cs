// Stand-in for the SwaggerResponse attribute of the old Swashbuckle.SwaggerGen package, which the
// served Swashbuckle.AspNetCore no longer has (part 021 uses it). It declares the response the
// same way as ASP.NET Core's ProducesResponseType, which Swashbuckle.AspNetCore reads.
using System.Net;
using Microsoft.AspNetCore.Mvc;

namespace Swashbuckle.SwaggerGen.Annotations
{
    /// <summary>
    /// A response of an action: status code and, optionally, the body type.
    /// </summary>
    public class SwaggerResponseAttribute : ProducesResponseTypeAttribute
    {
        public SwaggerResponseAttribute(HttpStatusCode statusCode)
            : base((int)statusCode)
        {
        }
    }
}
