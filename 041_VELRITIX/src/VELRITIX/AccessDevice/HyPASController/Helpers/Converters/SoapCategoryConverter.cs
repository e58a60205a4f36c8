/*
 * Converts application categories between the model's Category enum and the SOAP
 * APPLICATION_CATEGORY_TYPE using one static table of six pairs, throwing on unmapped model values
 * and defaulting unmapped SOAP values.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.HyPASController.Models;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters;

internal sealed class SoapCategoryConverter
{
    private static readonly Dictionary<Category, APPLICATION_CATEGORY_TYPE> Map = new()
    {
        {Category.Accounting, APPLICATION_CATEGORY_TYPE.ACCOUNTING},
        {Category.Capture, APPLICATION_CATEGORY_TYPE.CAPTURE},
        {Category.Usability, APPLICATION_CATEGORY_TYPE.USABILITY},
        {Category.DeviceManagement, APPLICATION_CATEGORY_TYPE.DEVICE_MANAGEMENT},
        {Category.Security, APPLICATION_CATEGORY_TYPE.SECURITY},
        {Category.MobileApplication, APPLICATION_CATEGORY_TYPE.MOBILE_APPLICATION}
    };

    public APPLICATION_CATEGORY_TYPE Convert(Category category)
    {
        APPLICATION_CATEGORY_TYPE result;
        // Category.Unknown has no entry, so passing it, or any other unlisted value, throws
        // ArgumentException.
        if (Map.ContainsKey(category)) result = Map[category];
        else throw new ArgumentException("category");
        return result;
    }

    public Category Convert(APPLICATION_CATEGORY_TYPE category)
    {
        var result = Category.Unknown;
        // Searches the values in order and returns the first matching key; with one-to-one pairs
        // that is the only match, and no match leaves Category.Unknown.
        if (Map.ContainsValue(category))
            foreach (var entry in Map)
                if (entry.Value == category)
                {
                    result = entry.Key;
                    break;
                }

        return result;
    }
}
