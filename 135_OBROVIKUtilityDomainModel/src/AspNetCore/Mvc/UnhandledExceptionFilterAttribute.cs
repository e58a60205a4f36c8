namespace OBROVIK.Utility.DomainModel.AspNetCore.Mvc
{
    /// <summary>
    /// UnhandledExceptionFilterAttribute.
    /// </summary>
    public class UnhandledExceptionFilterAttribute : Microsoft.AspNetCore.Mvc.Filters.ExceptionFilterAttribute
    {
    }
}
