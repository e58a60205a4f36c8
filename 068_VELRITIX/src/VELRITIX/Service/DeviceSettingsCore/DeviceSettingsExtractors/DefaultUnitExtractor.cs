/*
 * Builds the list of default units from one device vector of serial numbers read through the
 * controller. The vector's length picks the layout. Four entries map by position to four unit
 * types, and any other non-empty length yields a single unit from the first entry. A missing or
 * empty vector gives an empty list.
 */
using NetGW.Utility.Communication.Helpers;
using System.Collections.Concurrent;
using VELRITIX.AccessDevice.CertificateController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.AccessDevice.FunctionalityController.OptionalFunctionsController;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;

public class DefaultUnitExtractor : ParallelPropertiesExtractor<List<DefaultUnit>>
{
    #region Members

    private readonly Lazy<ILogger<DefaultUnitExtractor>> loggerLazy = IoC.Instance().GetLazy<ILogger<DefaultUnitExtractor>>();
    private ILogger<DefaultUnitExtractor> logger => loggerLazy.Value;
    #endregion Members

    #region Constructor

    public DefaultUnitExtractor(IDeviceController controller, string ipAddress)
        : base(controller, ipAddress) { }

    #endregion Constructor

    #region Public Members

    /// <summary>
    /// The method never returns null; callers get an empty list when nothing usable was read.
    /// </summary>
    public override List<DefaultUnit> ExtractProperties(ConcurrentDictionary<int, RequestResult> hashset)
    {
        var extractObject = new List<DefaultUnit>();
        DefaultUnit defaultUnit = null;
        // A null vector skips both the mapping and the log line, leaving the list empty.
        var serialNumberArray = controller.GetVectorValue(hashset, 10000131, logger);
        if (serialNumberArray != null)
        {
            // Position decides the type: index 0 is legacy scan, 1 is OCR, 2 is standard and 3 is
            // image log generator. A four-entry vector gives four units in that order.
            if (serialNumberArray.Count == 4)
            {
                defaultUnit = new DefaultUnit();
                defaultUnit.DefaultUnitType = DefaultUnitType.LegacyScan;
                // The as cast yields null for a non-string entry, so a unit can carry a null
                // serial number.
                defaultUnit.SerialNumber = serialNumberArray[0] as string;
                extractObject.Add(defaultUnit);
                defaultUnit = new DefaultUnit();
                defaultUnit.DefaultUnitType = DefaultUnitType.Ocr;
                defaultUnit.SerialNumber = serialNumberArray[1] as string;
                extractObject.Add(defaultUnit);
                defaultUnit = new DefaultUnit();
                defaultUnit.DefaultUnitType = DefaultUnitType.Standard;
                defaultUnit.SerialNumber = serialNumberArray[2] as string;
                extractObject.Add(defaultUnit);
                defaultUnit = new DefaultUnit();
                defaultUnit.DefaultUnitType = DefaultUnitType.ImageLogGenerator;
                defaultUnit.SerialNumber = serialNumberArray[3] as string;
                extractObject.Add(defaultUnit);
            }
            else if (serialNumberArray.Count > 0)
            {
                // Lengths of one to three, or above four, keep only the first entry, stored as an
                // image log generator unit.
                defaultUnit = new DefaultUnit();
                defaultUnit.DefaultUnitType = DefaultUnitType.ImageLogGenerator;
                defaultUnit.SerialNumber = serialNumberArray[0] as string;
                extractObject.Add(defaultUnit);
            }
            // The serialized list passes through LogProtector before logging. This also runs for a
            // non-null zero-length vector, logging an empty list.
            logger.LogDebug("ExtractProperties(): Extracted property : " + LogProtector.Protect(XMLHelper.Serilize(extractObject)));
        }
        return extractObject;
    }
    #endregion Public Members
}
