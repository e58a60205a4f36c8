/*
 * Returns two sample optional functions that contrast their states: a purchased, inactive one with
 * two remaining counts and a trial, activated one with one remaining count.
 */
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

public sealed class OptionalFunctionCollectionExample : IProvideExamples
{
    public object GetExamples()
    {
        return new OptionalFunction[]
        {
            new OptionalFunction
            {
                // The expiration dates come from the current UTC time, so the first one expires at
                // build time and the second seven days later.
                ExpirationDate = DateTime.UtcNow, LicenseType = LicenseType.Purchase, Type = OptionalFunctionType.DORDALIX, Status = StatusType.Inactive, RemainingCounts = 2,
            },
            new OptionalFunction
            {
                ExpirationDate = DateTime.UtcNow.AddDays(7),
                LicenseType = LicenseType.Trial,
                Type = OptionalFunctionType.SESAMi,
                Status = StatusType.Activated,
                RemainingCounts = 1,
            },
        };
    }
}
