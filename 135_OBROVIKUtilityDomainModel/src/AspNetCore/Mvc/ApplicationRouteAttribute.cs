namespace OBROVIK.Utility.DomainModel.AspNetCore.Mvc
{
    /// <summary>
    /// ApplicationRouteAttribute.
    /// </summary>
    public class ApplicationRouteAttribute : Microsoft.AspNetCore.Mvc.RouteAttribute
    {
    }
}
