/*
 * Builds the list of option units that one device reports, from a dictionary of property responses
 * keyed by property id. PropertiesToExtract tells the base extractor which ids to request, and
 * ExtractProperties later reads the responses. Each of the two asks the feature state provider on
 * its own whether the Marlin feature set is active, and picks the matching property set and steps.
 * In the Marlin path, fixed input media, input units and output media are read from parallel
 * vector properties. Otherwise the document processor, the Inputs and SubUnits lists, network and
 * wireless units, a job separator, platen and finisher bridge are added one step after another.
 * Units keep the order in which the steps add them.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    public class UnitExtractor : ParallelPropertiesExtractor<List<DeviceOptionUnit>>
    {
        /// <summary>
        /// These names are given to the first two entries of the Marlin input media list; the
        /// document processor name is also used for the unit added by AddComputerOption.
        /// </summary>
        private const string TableUnitName = "Table";
        private const string DocumentProcessorUnitName = "Document Processor";

        /// <summary>
        /// Raw property ids read by ProcessInputUnit; neither appears in the two property sets
        /// below.
        /// </summary>
        private const int InputUnitCategoryProperty = 5400;
        private const int InputUnitNameProperty = 5422;

        /// <summary>
        /// Resolved from the container on first access rather than at construction.
        /// </summary>
        private readonly Lazy<ILogger<UnitExtractor>> _logger = IoC.Instance().GetLazy<ILogger<UnitExtractor>>();
        public ILogger<UnitExtractor> logger
        {
            get { return _logger.Value; }
        }
        
        /// <summary>
        /// Queried on every IsMarlin call, so PropertiesToExtract and ExtractProperties each read
        /// the current feature state separately.
        /// </summary>
        private readonly Lazy<IFeatureStateProvider> _featureStateProvider = IoC.Instance().GetLazy<IFeatureStateProvider>();
        
        private bool IsMarlin() => _featureStateProvider.Value.GetFeatureState().FeatureSet == FeatureSet.Marlin;

        /// <summary>
        /// Requested on every feature set; either the Marlin set or the scan platen id is added on
        /// top of these.
        /// </summary>
        private readonly HashSet<int> _commonUnitProperties = new HashSet<int>()
        {
            (int) DeviceProperty.DEVICE_PROPERTY_DENESR_DEVICE,
            (int) DeviceProperty.DEVICE_PROPERTY_NIC_FIRMWARE,
            (int) DeviceProperty.DEVICE_PROPERTY_ENABLE_WLAN,
            (int) DeviceProperty.DEVICE_PROPERTY_DOCUMENT_PROCESSOR,
            (int) DeviceProperty.DEVICE_PROPERTY_DOCUMENT_PROCESSOR_VERSION,
            (int) DeviceProperty.DEVICE_PROPERTY_MEDIA_OPTION_OUTPUT_TYPE_SETTABLE
        };

        private readonly HashSet<int> _marlinUnitProperties = new HashSet<int>()
        {
            (int) DeviceProperty.DEVICE_PROPERTY_MEDIA_OPTION_INPUT_SETTABLE,
            (int) DeviceProperty.DEVICE_PROPERTY_MEDIA_OPTION_INPUT_CATEGORY_STRING,
            (int) DeviceProperty.DEVICE_PROPERTY_MEDIA_INPUT_MAX_CAPACITY,
            (int) DeviceProperty.DEVICE_PROPERTY_MEDIA_OPTION_OUTPUT_DESCRIPTION_SETTABLE,
        };

        /// <summary>
        /// Both lists may be null. Only the non-Marlin path reads Inputs, and it skips media inputs
        /// entirely when Inputs is null or empty; SubUnits is also read by the Marlin output step.
        /// </summary>
        public UnitExtractor(IDeviceController controller, string ip, List<DeviceMediaInput> inputs = null, List<DeviceOptionUnit> subUnits = null)
            : base(controller, ip)
        {
            Inputs = inputs;
            SubUnits = subUnits;
        }

        /// <summary>
        /// Settable after construction; values must be in place before ExtractProperties runs to be
        /// used.
        /// </summary>
        public List<DeviceMediaInput> Inputs { get; set; }
        public List<DeviceOptionUnit> SubUnits { get; set; }

        public override HashSet<int> PropertiesToExtract
        {
            get
            {
                // A fresh copy is built on each read, so the union below never changes the shared
                // common set.
                var properties = new HashSet<int>(_commonUnitProperties);
                if (IsMarlin())
                {
                    properties.UnionWith(_marlinUnitProperties);
                }
                else
                {
                    properties.Add((int) DeviceProperty.DEVICE_PROPERTY_SCAN_PLATEN);
                }
                return properties;
            }
        }

        /// <summary>
        /// The order of the steps sets the order of units in the result. In the Marlin path,
        /// ProcessMediaOutput compares SubUnits against every unit already added, including the
        /// input ones.
        /// </summary>
        public override List<DeviceOptionUnit> ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            logger.LogDebug("Start extract units. Ip={0}", ip);
            var units = new List<DeviceOptionUnit>();

            try
            {
                if (IsMarlin())
                {
                    ProcessMediaInput(hashResult, units);
                    ProcessInputUnit(hashResult, units);
                    ProcessMediaOutput(hashResult, units);
                }
                else
                {
                    AddComputerOption(hashResult, units);
                    AddOptionalMediaInput(units);
                    AddNetworkOptionalUnit(hashResult, units);
                    AddOptionalMediaOutput(hashResult, units);

                    // A unit is added only when the value is "yes" in any letter case; for example
                    // "Yes" adds Platen, while "no" or a missing value adds nothing.
                    var platen = controller.GetStringProperty(hashResult, (int) DeviceProperty.DEVICE_PROPERTY_SCAN_PLATEN);
                    if (platen != null && !string.IsNullOrEmpty(platen) && platen.ToLower().Equals("yes"))
                    {
                        var platenDevice = new DeviceOptionUnit() { Name = "Platen", Category = string.Empty };
                        units.Add(platenDevice);
                    }

                    // Same "yes" rule as the platen flag, producing a Finisher Bridge unit.
                    var finisherBridge = controller.GetStringProperty(hashResult, (int) DeviceProperty.DEVICE_PROPERTY_DENESR_DEVICE);
                    if (finisherBridge != null && !string.IsNullOrEmpty(finisherBridge) && finisherBridge.ToLower().Equals("yes"))
                    {
                        var finisherBridgeDevice = new DeviceOptionUnit() { Name = "Finisher Bridge", Category = string.Empty };
                        units.Add(finisherBridgeDevice);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from a step is logged with the device address and rethrown, so the
                // caller gets no partial list.
                logger.LogError("ExtractProperties ip={0}, {1}", ip, ex);
                throw;
            }
            logger.LogDebug("Finished extract units. Ip={0}", ip);
            return units;
        }

       /// <summary>
       /// The NIC firmware text and the wireless flag each add units independently. Firmware is
       /// matched by substring, so a value containing both IB-50 and IB-51 adds two units.
       /// </summary>
       private void AddNetworkOptionalUnit(ConcurrentDictionary<int, RequestResult> hashResult, List<DeviceOptionUnit> units)
        {
            string nicFirmware = controller.GetStringProperty(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_NIC_FIRMWARE);
            if (!string.IsNullOrEmpty(nicFirmware))
            {
                if (nicFirmware.Contains("IB-50"))
                {
                    var ib50 = new DeviceOptionUnit() { Name = "IB-50", Category = string.Empty };
                    units.Add(ib50);
                }

                if (nicFirmware.Contains("IB-51"))
                {
                    var ib51 = new DeviceOptionUnit() { Name = "IB-51", Category = string.Empty };
                    units.Add(ib51);
                }
            }

            // The wireless model comes from a direct controller request for the wireless LAN
            // setting, which is not in PropertiesToExtract and so is not taken from hashResult.
            bool optionWifi = IsWiFiEnabled(hashResult);
            if (optionWifi)
            {
                try
                {
                    var wifiUnit = controller.GetProperty((int)DeviceProperty.DEVICE_PROPERTY_APPLICATION_COMMUNICATION_WIRELESS_LAN_SETTING) as RequestResult;
                    // An error response maps to IB-35. Otherwise a value of exactly "rw" maps to
                    // IB-37 and any other value to IB-38, while a null result adds nothing.
                    if (wifiUnit is ErrorResult)
                    {
                        DeviceOptionUnit wirelessDeviceOptionUnit = new DeviceOptionUnit { Name = "IB-35", Category = string.Empty };
                        units.Add(wirelessDeviceOptionUnit);
                    }
                    else if (wifiUnit != null)
                    {
                        var wirelessUnitName = wifiUnit.getValue().Equals("rw") ? "IB-37" : "IB-38";
                        DeviceOptionUnit wirelessDeviceOptionUnit = new DeviceOptionUnit { Name = wirelessUnitName, Category = string.Empty };
                        units.Add(wirelessDeviceOptionUnit);
                    }
                }
                catch(Exception e)
                {
                    // Unlike the other steps, a failure here is only logged, so extraction goes on
                    // without a wireless unit.
                    logger.LogError("AddNetworkOptionalUnit() : Retrieval of optionWifi has failed. ip={0}, {1}", ip, e);
                }
            }
            logger.LogDebug("AddNetworkOptionalUnit nicFirmware=<{0}>, optionWifi=<{1}>", nicFirmware, optionWifi);
        }

        /// <summary>
        /// Returns true when the enable-WLAN response exists, carries no error and has a non-null
        /// value. The content of the value is not checked, so any reported value counts as enabled.
        /// </summary>
        private bool IsWiFiEnabled(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            hashResult.TryGetValue((int)DeviceProperty.DEVICE_PROPERTY_ENABLE_WLAN, out RequestResult result);
            if (result != null && !result.isError() && result.getValue() != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the document processor to the unit section when the device reports it as installed,
        /// using the reported document processor version as its category.
        /// </summary>
        /// <param name="hashResult">response data for all requests</param>
        /// <param name="units">device unit list details</param>
        private void AddComputerOption(ConcurrentDictionary<int, RequestResult> hashResult, List<DeviceOptionUnit> units)
        {
            try
            {
                var documentProcessor = controller.GetStringProperty(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_DOCUMENT_PROCESSOR);
                // The processor flag must equal "yes" in any letter case; null or any other value
                // adds no unit.
                if (documentProcessor != null && documentProcessor.ToLower().Equals("yes"))
                {
                    var documentVendorVersion = new DeviceOptionUnit { Name = DocumentProcessorUnitName, Category = string.Empty };
                    hashResult.TryGetValue((int)DeviceProperty.DEVICE_PROPERTY_DOCUMENT_PROCESSOR_VERSION, out RequestResult result);
                    // The category stays empty unless the version response exists, has error code
                    // 0 and holds a non-empty string; for example version "2.1" gives Document
                    // Processor with category "2.1".
                    if (result != null && result.getError().Equals(0))
                    {
                        if (!string.IsNullOrEmpty(result.StringValue))
                        {                        
                            documentVendorVersion.Category = result.StringValue ?? string.Empty;
                        }

                    }
                    units.Add(documentVendorVersion);
                }
            }
            catch (Exception ex)
            {
                logger.LogError("GetDocumentProcessor ip={0}, {1}", ip, ex);
                throw;
            }
        }

        /// <summary>
        /// Appends the known media inputs and the remaining sub-units to the unit section.
        /// </summary>
        /// <param name="units">device unit list details</param>
        private void AddOptionalMediaInput(List<DeviceOptionUnit> units)
        {
            // With no inputs the method returns before looking at SubUnits, so sub-units are never
            // added on their own in this path.
            if (Inputs == null || Inputs.Count == 0)
            {
                return;
            }

            try
            {
                // Each input becomes a finisher unit whose category is taken from the first
                // sub-unit with the same name, or is empty if none matches.
                foreach (var media in Inputs)
                {

                    var relatedMedia = SubUnits?.FirstOrDefault(d => d.Name == media.MediaName);

                    var subUnit = new DeviceOptionUnit
                    {
                        Name = media.MediaName,
                        Category = relatedMedia == null ? string.Empty : relatedMedia.Category,
                        Type = OptionUnitType.FinisherUnit
                    };

                    units.Add(subUnit);
                }


                 if (SubUnits == null)
                     return;

                // Sub-units that match no input by name are appended. One whose category equals
                // its name is copied with an empty category; any other is added as the same
                // object. Example: Inputs [A] with SubUnits [A/X, B/B, C/Y] gives A with category
                // X, then B with an empty category, then C/Y.
                foreach (var subUnit in SubUnits)
                {
                    var mediaExists = Inputs.FirstOrDefault(d => d.MediaName == subUnit.Name) != null;
                    if (!mediaExists)
                    {

                        if (subUnit.Category == subUnit.Name)
                        {
                            var devSubUnit = new DeviceOptionUnit
                            {
                                Name = subUnit.Name,
                                Category = string.Empty
                            };

                            units.Add(devSubUnit);
                        }
                        else
                            units.Add(subUnit);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError("GetMediaInput ip={0}, {1}", ip, ex);
                throw;
            }
        }
        /// <summary>
        /// Appends a job separator unit when one of the output media reports it.
        /// </summary>
        /// <param name="units">device unit list details</param>
        private void AddOptionalMediaOutput(ConcurrentDictionary<int, RequestResult> hashResult, List<DeviceOptionUnit> units)
        {
            try
            {
                ArrayList outputMedia = controller.GetVectorValue(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_MEDIA_OPTION_OUTPUT_TYPE_SETTABLE, logger);

                //unit is null then stop reading further information about finisher
                if ((outputMedia == null) || (outputMedia.Count == 0))
                {
                    return;
                }

                // Only the first output type containing "Job Separator" or "JS" (case-sensitive)
                // adds a unit, so at most one Job Separator is added however many entries match.
                // The foreach casts each element to string, so a non-string entry throws, which is
                // logged and rethrown.
                foreach (string s in outputMedia)
                {
                    logger.LogDebug("GetMediaOutput ip={0}, outputMedia={1}", ip, outputMedia);
                    if (s.Contains("Job Separator") || s.Contains("JS"))
                    {
                        var markerDeviceUnit = new DeviceOptionUnit { Name = "Job Separator", Category = string.Empty };
                        units.Add(markerDeviceUnit);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError("GetMediaOutput ip={0}, {1}", ip, ex);
                throw;
            }
        }

        /// <summary>
        /// Input names, categories and maximum capacities arrive as parallel vectors matched by
        /// position. If any of the three is missing or empty, no fixed units are added.
        /// </summary>
        private void ProcessMediaInput(ConcurrentDictionary<int, RequestResult> hashResult, List<DeviceOptionUnit> units)
        {
            ArrayList inputMedia = controller.GetVectorValue(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_MEDIA_OPTION_INPUT_SETTABLE, logger);
            if ((inputMedia == null) || (inputMedia.Count == 0))
            {
                return;
            }
            ArrayList categorySizeStringValues = controller.GetVectorValue(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_MEDIA_OPTION_INPUT_CATEGORY_STRING, logger);
            if ((categorySizeStringValues == null) || (categorySizeStringValues.Count == 0))
            {
                return;
            }
            ArrayList maxCapacitys = controller.GetVectorValue(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_MEDIA_INPUT_MAX_CAPACITY, logger);
            if ((maxCapacitys == null) || (maxCapacitys.Count == 0))
            {
                return;
            }

            var count = 0;
            string name;
            // Position 0 is always named Table and position 1 Document Processor, whatever the
            // device reports; from position 2 on the reported name is used. Entries past the end
            // of the shorter category or capacity list are skipped, so names [A, B, C] with two
            // categories give only Table and Document Processor.
            foreach (string s in inputMedia)
            {
                if (categorySizeStringValues.Count > count &&
                    maxCapacitys.Count > count)
                {
                    var category = (string) categorySizeStringValues[count];
                    // Each capacity element must be an int or null for this cast; any other type
                    // throws, and ExtractProperties logs and rethrows it.
                    var maxCapacity = (int?) maxCapacitys[count];
                    if (count > 1)
                    {
                        name = s;
                    }
                    else if (count == 0)
                    {
                        name = TableUnitName;
                    }
                    else
                    {
                        name = DocumentProcessorUnitName;
                    }

                    units.Add(new DeviceOptionUnit
                    {
                        Name = name,
                        Category = category ?? string.Empty,
                        Type = OptionUnitType.FixedUnit,
                        MaxCapacity = maxCapacity
                    });
                }

                count++;
            }
        }

        /// <summary>
        /// Pairs names from InputUnitNameProperty with categories from InputUnitCategoryProperty by
        /// index. If either vector is missing nothing is added, and names past the category count
        /// are skipped. Elements that are not strings become null names or categories through the
        /// as casts.
        /// </summary>
        private void ProcessInputUnit(ConcurrentDictionary<int, RequestResult> hashResult, List<DeviceOptionUnit> units)
        {
            ArrayList categorySizeStringValues = controller.GetVectorValue(hashResult, InputUnitCategoryProperty, logger);
            ArrayList outputDescription = controller.GetVectorValue(hashResult, InputUnitNameProperty, logger);

            if ((categorySizeStringValues == null) || (outputDescription == null))
            {
                return;
            }

            for (var i = 0; i < outputDescription.Count; i++)
            {
                if (outputDescription != null &&
                    categorySizeStringValues.Count > i &&
                    categorySizeStringValues != null)
                {
                    var opSubUnit = new DeviceOptionUnit
                    {
                        Type = OptionUnitType.FinisherUnit
                    };
                    opSubUnit.Name = outputDescription[i] as string;
                    opSubUnit.Category = categorySizeStringValues[i] as string;
                    opSubUnit.Type = OptionUnitType.FinisherUnit;
                    units.Add(opSubUnit);
                }
            }
        }

        private void ProcessMediaOutput(ConcurrentDictionary<int, RequestResult> hashResult, List<DeviceOptionUnit> units)
        {
            logger.LogDebug("GetMediaOutput ip={0} MediaOutputExtractionStarted", ip);

            // Here the output type vector supplies categories and the description vector supplies
            // names, paired by index; a pair with a null on either side is skipped.
            ArrayList categorySizeStringValues = controller.GetVectorValue(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_MEDIA_OPTION_OUTPUT_TYPE_SETTABLE, logger);
            ArrayList outputDescription = controller.GetVectorValue(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_MEDIA_OPTION_OUTPUT_DESCRIPTION_SETTABLE, logger);

            if ((categorySizeStringValues == null) || (outputDescription == null))
            {
                return;
            }

            for (int i = 0; i < outputDescription.Count; i++) {
                if (outputDescription[i] != null && 
                    categorySizeStringValues.Count > i && 
                    categorySizeStringValues[i] != null)
                {
                    var opSubUnit = new DeviceOptionUnit
                    {
                        Type = OptionUnitType.OutputSubunit
                    };
                    opSubUnit.Category = categorySizeStringValues[i] as string;
                    // A category containing "job separator" in any letter case renames the unit to
                    // "Job Separator". The new name is written back into the description list
                    // before the name is read; for example category "Job Separator Tray" with
                    // description "Tray 2" yields the name "Job Separator".
                    if (categorySizeStringValues[i].ToString().ToLower().Contains("job separator"))
                    {
                        outputDescription[i] = "Job Separator";
                    }
                    opSubUnit.Name = outputDescription[i] as string;
                    opSubUnit.Type = OptionUnitType.OutputSubunit;
                    units.Add(opSubUnit);
                }
            }

            // add output media from sub-units not already in active list
            if (SubUnits != null)
            {
                // Except keeps sub-units whose names match no unit already in the list, input and
                // output alike, and also drops repeated names among the sub-units themselves.
                // Select sets the type on the sub-unit objects themselves, so the entries in
                // SubUnits are changed to OutputSubunit too.
                var outputSubUnits = SubUnits.Except(units, new OptionUnitNameComparer()).Select(d =>
                {
                    d.Type = OptionUnitType.OutputSubunit;
                    return d;
                }).ToList();

                units.AddRange(outputSubUnits);
            }
        }

        /// <summary>
        /// Units are equal when their names are equal under ordinal string comparison; GetHashCode
        /// needs a non-null Name.
        /// </summary>
        private class OptionUnitNameComparer : IEqualityComparer<DeviceOptionUnit>
        {
            public bool Equals(DeviceOptionUnit x, DeviceOptionUnit y)
            {
                return x.Name == y.Name;
            }

            public int GetHashCode(DeviceOptionUnit obj)
            {
                return obj.Name.GetHashCode();
            }
        }
    }
}
