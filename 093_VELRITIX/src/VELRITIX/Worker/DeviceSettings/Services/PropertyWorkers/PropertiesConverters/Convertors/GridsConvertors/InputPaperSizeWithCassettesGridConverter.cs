/*
 * Merges values for a set of cassette-grid property keys into a list of per-cassette rows, and
 * turns such a grid back into InputPaperSetting and InputPaperConfirmation lists for the device.
 * GetUpdatedGridValues is called once per property key, and each call writes element i to row i,
 * so one row gathers every key for one cassette. SetGridValues goes the other way through
 * SetInputPaperSettingForMste. SetOptionTypes should run first, because OptionTypes[0] selects the
 * size mapping in ConvertMediaSize and is written under PaperType on rows built from 60584.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors
{
    public class InputPaperSizeWithCassettesGridConverter
    {
        /// <summary>
        /// Row key under which a cassette's user value is stored when it differs from the
        /// capability default held under 5400.
        /// </summary>
        const int InputSetPaperType = 54000001;
        /// <summary>
        /// Row key that receives OptionTypes[0], or an empty string, on each row written from a
        /// 60584 update.
        /// </summary>
        const int PaperType = 605840001;

        const string PF_1100 = "PF-1100";
        const string PF_5110 = "PF-5110";
        const string PF_7210 = "PF-7210";
        const string PF_7150 = "PF-7150";
        const string PF_5120 = "PF-5120";  
        const string PF_470 = "PF-470";


        /// <summary>
        /// Only the entry for 5400 is read, for its SupportedParameters. It must be assigned before
        /// GetUpdatedGridValues is called with key 5400, since that path calls ContainsKey on it
        /// directly.
        /// </summary>
        public Dictionary<int, DeviceCommonSettingInfo> Properties { get; set; }

        /// <summary>
        /// Filled by SetOptionTypes. While it is null, ConvertMediaSize finds no mapping and
        /// PaperType cells get an empty string.
        /// </summary>
        public string[] OptionTypes;

        readonly List<int> _listOfMediaInputGridProperties = new List<int>
        { 5400,
            InputSetPaperType,
            5401,
            5402,
            5403,
            5404,
            6782,
            6783,
            5425,
            60584
        };
        /// <summary>
        /// Keyed by the option type string compared with OptionTypes[0]. Each inner map goes from a
        /// device size name to a display name, e.g. "A4-R" to "A4". ConvertMediaSize also reads it
        /// in reverse, taking the first key whose value matches.
        /// </summary>
        readonly Dictionary<string, Dictionary<string, string>> mediaSizeMappings = new Dictionary<string, Dictionary<string, string>>
        {
            [PF_1100] = new Dictionary<string, string>
            {
                { "A4-R", "A4" },
                { "B5-R", "B5" },
                { "Letter-R", "Letter" },
                { "Statement-R", "Statement" },
                { "16K-R", "16K" },
                { "Younaga 3-R", "Younaga 3" }
            },
            [PF_5110] = new Dictionary<string, string>
            {
                { "A4-R", "A4" },
                { "B5-R", "B5" },
                { "Letter-R", "Letter" },
                { "16K-R", "16K" },
                { "Younaga 3-R", "Younaga 3" }
            },
            [PF_7210] = new Dictionary<string, string>
            {
                { "Statement-R", "Statement" },
                { "Younaga 3-R", "Younaga 3" }
            },
            [PF_7150] = new Dictionary<string, string>
            {
                { "Statement-R", "Statement" }
            },
            [PF_5120] = new Dictionary<string, string>
            {
                { "A4-R", "A4" },
                { "B5-R", "B5" },
                { "Letter-R", "Letter" },
                { "Statement-R", "Statement" },
                { "16K-R", "16K" },
                { "A5-R", "A5" }
            },
            [PF_470] = new Dictionary<string, string>
            {
                { "Statement-R", "Statement" },
                { "A5-R", "A5" },
                { "Younaga 3-R", "Younaga 3" }
            }
        };
        readonly MeasurementConverter measurementConverter = new MeasurementConverter();
        /// <summary>
        /// Copies the incoming grid, or starts empty, and writes one property's values into it.
        /// Element i is added to row i when the input grid had that row; otherwise it is appended
        /// as a new row. Keys outside the list, and a valueToAdd of the wrong collection type,
        /// return the input grid. The exception is 60584, which falls to the generic branch when it
        /// is not a List&lt;InputPaperSetting&gt;.
        /// </summary>
        public object GetUpdatedGridValues(object value, object valueToAdd, int propKey)
        {
            var grid = value as List<DeviceSettingsValues>;
            var result = grid == null ? new List<DeviceSettingsValues>() : new List<DeviceSettingsValues>(grid);

            // Shared row index. It advances once per input element so that element i always lands
            // on row i.
            var recordCount = 0;
            if (!this._listOfMediaInputGridProperties.Any(d => d == propKey))
            {
                return grid ?? new List<DeviceSettingsValues>();
            }

            // Each InputPaperSetting fills one cassette row. CassetteType goes through the indexer
            // because the row may already hold 5400 from a 5400 update. Sizes are converted to
            // their display form.
            if (propKey == 60584 && valueToAdd is List<InputPaperSetting> paperSettings)
            {
                    foreach (var record in paperSettings)
                    {
                            if (grid != null && result.Count > recordCount)
                            {
                                if (result[recordCount].ContainsKey(5400))
                                {
                                    result[recordCount][5400] = record.CassetteType;
                                }
                                else
                                {
                                    result[recordCount].Add(5400, record.CassetteType);
                                }

                                result[recordCount].Add(5401, ConvertMediaSize(record.MediaSize));
                                result[recordCount].Add(5402, record.MediaType);
                                result[recordCount].Add(6782, record.SizeX);
                                result[recordCount].Add(6783, record.SizeY);
                                result[recordCount].Add(PaperType, OptionTypes?.FirstOrDefault()??string.Empty);
                            }
                            else
                            {
                                result.Add(new DeviceSettingsValues {
                                    { 5400, record.CassetteType },
                                    { 5401, ConvertMediaSize(record.MediaSize) },
                                    { 5402, record.MediaType },
                                    { 6782, record.SizeX },
                                    { 6783, record.SizeY }, 
                                    {PaperType,OptionTypes?.FirstOrDefault()??string.Empty}
                                });
                            }
                        recordCount++;
                    }
            }
            else if (propKey == 5400 && this.Properties.ContainsKey(5400))
            {
                var capabilitiesData = this.Properties[5400]?.SupportedParameters?.ToList();
                ArrayList dataArray = valueToAdd as ArrayList;
                if (dataArray == null)
                {
                    return grid ?? new List<DeviceSettingsValues>();
                }

                for (recordCount = 0; capabilitiesData != null && recordCount < capabilitiesData.Count; recordCount++)
                {
                    if (dataArray.Count > recordCount)
                    {
                            var userValue = (string)dataArray[recordCount];
                            var dmDefault = capabilitiesData[recordCount];
                            // An override is written onto an existing row only when it differs
                            // from the default. Otherwise a row for this default is appended
                            // unless some row already holds it as a value, which keeps repeated
                            // updates from duplicating cassettes.
                            if (grid != null && result.Count > recordCount && !userValue.Equals(dmDefault))
                            {
                                result[recordCount].Add(InputSetPaperType, userValue);
                            }
                            else if (result.FindIndex(d => d.ContainsValue(dmDefault)) == -1)
                            {
                                    var newEntry = new DeviceSettingsValues { { 5400, dmDefault } };
                                    if (!userValue.Equals(dmDefault))
                                    {
                                        newEntry.Add(InputSetPaperType, userValue);
                                    }
                                    result.Add(newEntry);
                            }
                    }
                }
            }
            else if (propKey == 5425)
            {
                var dataArray = valueToAdd as IEnumerable;
                if (dataArray == null)
                {
                    return grid ?? new List<DeviceSettingsValues>();    
                }
                foreach (InputPaperConfirmation data in dataArray)
                {
                    if (!string.IsNullOrEmpty(data.Paperconfirmation))
                    {
                        if (grid != null && result.Count > recordCount)
                        {
                            result[recordCount].Add(propKey, data.Paperconfirmation);
                        }
                        else
                        {
                            result.Add(new DeviceSettingsValues
                            {
                                { propKey, data.Paperconfirmation }
                            });
                        }
                    }
                    recordCount++;
                }
                return result;
            }
            else
            {
                var dataArray = valueToAdd as IEnumerable;
                if (dataArray == null)
                {
                    return grid ?? new List<DeviceSettingsValues>();
                }
                object userValue = null;
                foreach (var data in dataArray)
                {

                    var objValue = data is int ? (int)data : 0;
                    switch (propKey)
                    {
                        case 5401:
                            userValue = data.ToString().Equals("8.5x13.5") ?"216 x 340 mm": ConvertMediaSize(data.ToString());
                            break;
                        case 5402:
                            userValue = data.ToString();
                            break;
                        case 5403:
                        case 5404:
                            userValue = objValue;
                            break;
                        default:
                            userValue = data.ToString();
                            break;
                    }

                    if (grid != null && result.Count > recordCount)
                    {
                        result[recordCount].Add(propKey, userValue);
                    }
                    else
                    {
                        result.Add(new DeviceSettingsValues { { propKey, userValue } });
                    }
                    recordCount++;
                }
            }

            return result;
        }
        /// <summary>
        /// Only rows holding 5400 are read, and a row is kept only if it also yields a media type,
        /// size or dimension, so a row with a cassette alone is dropped. A null grid returns null,
        /// which SetGridValues treats as nothing to add.
        /// </summary>
        public List<InputPaperSetting> SetInputPaperSettingForMste(List<DeviceSettingsValues> grid) {
            if (grid == null)
            {
                return null;
            }
            List< InputPaperSetting> inputPaperSettings = new List< InputPaperSetting>();
            for (var index = 0; index < grid.Count; index++)
            {
                if (grid[index].ContainsKey(5400))
                {
                    var InputPaperSetting = new InputPaperSetting() {
                        CassetteType = grid[index][5400]?.ToString()??string.Empty
                    };
                    if (grid[index].ContainsKey(5401))
                    {
                        // With forUi false the forward lookup is skipped, so a display name is
                        // mapped back to its device name for the current option type.
                        InputPaperSetting.MediaSize = ConvertMediaSize(grid[index][5401]?.ToString() ?? string.Empty, false);
                    }
                    if (grid[index].ContainsKey(5402))
                    {
                        InputPaperSetting.MediaType = grid[index][5402]?.ToString()??string.Empty;
                    }
                    if (grid[index].ContainsKey(6782))
                    {
                        // Dimension cells must be strings. A value containing a dot is passed to
                        // FromUi2Be as inches, otherwise as millimetres: "8.5" as inch, "216" as
                        // mm.
                        var p1 = (string)grid[index][6782];
                        var typep1 = p1.IndexOf('.') != -1 ? "inch" : "mm";
                        InputPaperSetting.SizeX = measurementConverter.FromUi2Be(typep1, p1);
                    }
                    if (grid[index].ContainsKey(6783))
                    {
                        var p2 = (string)grid[index][6783];
                        var typep2 = p2.IndexOf('.') != -1 ? "inch" : "mm";
                        InputPaperSetting.SizeY = measurementConverter.FromUi2Be(typep2, p2);
                    }
                    if (InputPaperSetting.MediaType != null || InputPaperSetting.MediaSize != null || InputPaperSetting.SizeX!=null || InputPaperSetting.SizeY!=null) {
                        inputPaperSettings.Add(InputPaperSetting);
                    }
                }
            }
            return inputPaperSettings;
        }


        /// <summary>
        /// A null value, or one that is not a List&lt;DeviceSettingsValues&gt;, leaves result
        /// untouched. Otherwise 60584 receives the InputPaperSetting list and 5425 receives
        /// confirmations from rows holding both 5400 and 5425, each only when non-empty.
        /// Dictionary.Add throws on an existing key, so result must not already hold either key.
        /// </summary>
        public void SetGridValues(ref Dictionary<int, object> result, object value)
        {
            if (value == null || (!(value is List<DeviceSettingsValues> grid)))
            {
                return;
            }
            List<InputPaperSetting> inputPaperSetting = SetInputPaperSettingForMste(grid);
            if (inputPaperSetting != null && inputPaperSetting.Any())
            {
                result.Add(60584, inputPaperSetting);
            }
            ArrayList sizeInch = new ArrayList();
            for (int i = 0; i < grid.Count; i++) {
                if (grid[i].ContainsKey(5400) && grid[i].ContainsKey(5425)) {
                    sizeInch.Add(new InputPaperConfirmation() { Cassette = grid[i][5400].ToString(), Paperconfirmation = grid[i][5425].ToString() }); 
                }
            }
            if (sizeInch.Count > 0)
            { result.Add(5425, sizeInch); }

        }
        /// <summary>
        /// Resolves the device's model name, gets its controller adapter, and stores that adapter's
        /// supported parameters for 60584. A blank deviceId keeps the current OptionTypes.
        /// </summary>
        public void SetOptionTypes(string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                return;
            }

            DeviceAdaptorParams deviceAdaptorParams = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);

            IDeviceControllerAdapter deviceControllerAdapter = ((IDeviceControllerAdapterFactory)new DeviceControllerAdapterFactory()).GetDeviceController(deviceAdaptorParams.GetModelName());

            OptionTypes = deviceControllerAdapter.GetSupportedParameters(60584);
        }
        /// <summary>
        /// Uses the mapping selected by OptionTypes[0]. With forUi true, a device name is first
        /// looked up directly ("A4-R" gives "A4"). If that misses, in either mode, the input is
        /// looked up as a display value and its device name is returned ("Statement" gives
        /// "Statement-R" where that pair exists). Blank input, an unknown option type or no match
        /// returns the input unchanged.
        /// </summary>
        public string ConvertMediaSize(string mediaSize, bool forUi = true)
        {
            if (!string.IsNullOrWhiteSpace(mediaSize))
            {
                string deviceModel = OptionTypes?.FirstOrDefault() ?? string.Empty;

                // 1. Check if current Model has a specialized size mapping
                if (forUi && 
                    mediaSizeMappings.TryGetValue(deviceModel, out var deviceSpecificDict) && 
                    deviceSpecificDict.TryGetValue(mediaSize, out var displayValue))
                {
                    return displayValue;
                }
                // 2. Reverse lookup: find the Key for the UI Display Value
                // Example: "Statement" -> "Statement-R"
                if (mediaSizeMappings.TryGetValue(deviceModel, out var currentDict))
                {
                    // When nothing matches, the result is a default pair whose Key is null, which
                    // the next check rejects.
                    var match = currentDict.FirstOrDefault(x => x.Value == mediaSize);
                    if (!string.IsNullOrWhiteSpace(match.Key))
                    {
                        return match.Key;
                    }
                }
            }
            return mediaSize; // Return original if no mapping found
        }

    }
}
