/*
 * Builds a sample firmware package validation result with fixed values. The package is marked
 * valid, one device is listed as a conflict, and two firmware components are described by their
 * version and category.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceFirmwareUpgrade;

public sealed class PackageValidationResultExample : IProvideExamples
{
    public object GetExamples()
    {
        return new PackageValidationResult
        {
            IsPackageValid = true,
            PackageId = "1234-5678",
            ConflictDevices = new List<FirmwareUpgradeDeviceInfoWithStatus>()
            {
                new FirmwareUpgradeDeviceInfoWithStatus()
                {
                    // The conflicting device is reported with NewerFirmware as its comparison
                    // status, along with its description, id, model name, serial number and
                    // network address.
                    Description = "description",
                    DeviceId = "test_device1",
                    FirmwareComparisonStatus = FirmwareComparisonStatus.NewerFirmware,
                    IpAddress = "192.168.50.120",
                    ModelName = "Jalrovik",
                    SerialNumber = "SPL8912038",
                },
            },
            FirmwareDetails = new List<FirmwareDetails>()
            {
                new FirmwareDetails() { Version = "2H7_2F00.014.008", Category = "System" },
                new FirmwareDetails() { Version = "2JZ_1000.024.001", Category = "Engine" },
            },
        };
    }
}
