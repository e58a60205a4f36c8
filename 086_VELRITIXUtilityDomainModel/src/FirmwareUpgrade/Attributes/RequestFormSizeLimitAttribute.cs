using System;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.Filters;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade.Attributes;

/// <summary>
/// Used to over-ride the FormSize configured globally in web project.
/// Enables isolated control of MPB limits and especially for apis that accepts file to be uploaded. 
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public class RequestFormSizeLimitAttribute : Attribute, IAuthorizationFilter
{
    private readonly FormOptions formOptions;

    /// <summary>
    /// The valueCountLimit parameter ONLY accepts integer limit in MB.
    /// Ex: If 10 is passed it results in (10 * 1024 * 1024) ~ 10 MB.
    /// </summary>
    /// <param name="valueCountLimit"></param>
    public RequestFormSizeLimitAttribute(int valueCountLimit)
    {
        // The multipart body length is left unbounded, and only each form value's size is capped,
        // at valueCountLimit megabytes. For example, 10 gives 10485760 bytes.
        formOptions = new FormOptions()
        {
            MultipartBodyLengthLimit = long.MaxValue,
            ValueLengthLimit = (valueCountLimit * 1024 * 1024),  // will only take a number and convert to bytes. So pass in '10' if it should result in 10MB.
        };
    }

    /// <summary>
    /// Runs as an authorization filter so the form feature is in place before model binding reads
    /// the form.
    /// </summary>
    public void OnAuthorization(AuthorizationFilterContext context)
    {
        var features = context.HttpContext.Features;
        var formFeature = features.Get<IFormFeature>();

        // Only sets the feature when no form has been read yet. A form that is already parsed
        // keeps the options it was read with.
        if (formFeature == null || formFeature.Form == null)
        {
            features.Set<IFormFeature>(new FormFeature(context.HttpContext.Request, formOptions));
        }
    }
}
