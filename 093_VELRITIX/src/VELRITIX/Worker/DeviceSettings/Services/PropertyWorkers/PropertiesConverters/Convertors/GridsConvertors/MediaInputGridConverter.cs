/*
 * Converts a media-input grid, a list of per-cassette rows keyed by property ids, to and from
 * per-property values. GetGridValues builds the first rows from the capability defaults of 5400
 * and the user's values. GetUpdatedGridValues then adds one property at a time, writing element i
 * to row i. SetGridValues flattens the rows back into one list per key. Properties must be set
 * before GetGridValues or a 5400 update, since both read it directly.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors
{
    public class MediaInputGridConverter
    {
        /// <summary>
        /// Resolved from the IoC container on the first use of Logger.
        /// </summary>
        readonly Lazy<ILogger<MediaInputGridConverter>> _logger = IoC.Instance().GetLazy<ILogger<MediaInputGridConverter>>();
        ILogger<MediaInputGridConverter> Logger => _logger.Value;
        public Dictionary<int, DeviceCommonSettingInfo> Properties { get; set; }
        /// <summary>
        /// Keys handled by GetUpdatedGridValues. The grid for any other key is returned unchanged.
        /// </summary>
        readonly List<int> _listOfMediaInputGridProperties = new List<int>
        { 5400,
            54000001,
            5401,
            5402,
            5403,
            5404,
            6782,
            6783,
            5425
        };
        readonly MeasurementConverter measurementConverter = new MeasurementConverter();
        /// <summary>
        /// Builds one row per index present in both the capability list and the ArrayList value.
        /// The default goes under 5400, and a user value that differs goes under 54000001. Defaults
        /// ["A","B"] with values ["X"] give only {5400:"A", 54000001:"X"}. A value that is not an
        /// ArrayList gives an empty list. Elements must be strings for the cast and the Equals
        /// call.
        /// </summary>
        public object GetGridValues(object value)
        {
            var result = new List<DeviceSettingsValues>();
            if (Properties.ContainsKey(5400))
            {
                var capabilitiesData = Properties[5400]?.SupportedParameters?.ToList();
                var dataToSend = value as ArrayList;
                for (var recordCount = 0; capabilitiesData != null && recordCount < capabilitiesData.Count(); recordCount++)
                {
                    if (dataToSend != null && (dataToSend.Count > recordCount))
                    {
                        var userValue = (string)dataToSend[recordCount];
                        var dmDefault = capabilitiesData[recordCount];
                        var rowValues = new DeviceSettingsValues
                        {
                            {
                                5400,
                                dmDefault
                            }
                        };

                        if (!userValue.Equals(dmDefault))
                        {
                            rowValues.Add(54000001, userValue);
                        }

                        result.Add(rowValues);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the grid, or starts empty, and writes one property's values in. A value is added
        /// to row i when the input grid had that row; otherwise a new row is appended.
        /// </summary>
        public object GetUpdatedGridValues(object value, object valueToAdd, int propKey)
        {
            var grid = value as List<DeviceSettingsValues>;
            var result = grid == null ? new List<DeviceSettingsValues>() : new List<DeviceSettingsValues>(grid);

            var recordCount = 0;
            if (!this._listOfMediaInputGridProperties.Any(d => d == propKey))
            {
                return grid ?? new List<DeviceSettingsValues>();
            }

             // A null or non-ArrayList valueToAdd adds nothing here and returns the copy
             // unchanged.
             if (propKey == 5400 && this.Properties.ContainsKey(5400))
            {
                var capabilitiesData = this.Properties[5400]?.SupportedParameters?.ToList();
                ArrayList dataArray = valueToAdd as ArrayList;

                for (recordCount = 0; capabilitiesData != null && recordCount < capabilitiesData.Count; recordCount++)
                {
                    if (dataArray != null && dataArray.Count > recordCount)
                    {
                        var userValue = (string)dataArray[recordCount];
                        var dmDefault = capabilitiesData[recordCount];
                        if (grid != null && result.Count > recordCount)
                        {
                            // Add is used for 5400 too, so existing rows are expected not to hold
                            // 5400 yet.
                            result[recordCount].Add(5400, dmDefault);
                            if (!userValue.Equals(dmDefault))
                            {
                                result[recordCount].Add(54000001, userValue);
                            }
                        }
                        else
                        {
                            var newEntry = new DeviceSettingsValues { { 5400, dmDefault } };
                            if (!userValue.Equals(dmDefault))
                            {
                                newEntry.Add(54000001, userValue);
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

                // Each element must be an InputPaperConfirmation. An empty confirmation writes
                // nothing but still advances recordCount, so later values keep their row.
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
                    // Null elements become empty text. 5401 replaces the literal "8.5x13.5" with
                    // "216 x 340 mm" and keeps other sizes as given. 5403 and 5404 store ints and
                    // turn anything else into 0. 5402, 6782 and 6783 store text.
                    var stringValue = data != null ? data.ToString() : string.Empty;
                    var objValue = data is int ? (int)data : 0;
                    switch (propKey)
                    {
                        case 5401:
                            userValue = stringValue.Equals("8.5x13.5") ? "216 x 340 mm" : stringValue;
                            break;
                        case 5402:
                            userValue = stringValue;
                            break;
                        case 6782:
                        case 6783:
                            userValue = stringValue;
                            break;
                        case 5403:
                        case 5404:
                            userValue = objValue;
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
        /// value must be a List&lt;DeviceSettingsValues&gt;, since the direct cast and grid.Count
        /// rely on it. Only rows holding 5400 are read. Each per-key list gets entries only from
        /// rows that have that key, so positions line up across lists only when every row has every
        /// key. Lists are added to result only when non-empty, and Dictionary.Add requires those
        /// keys to be absent.
        /// </summary>
        public void SetGridValues(ref Dictionary<int, object> result, object value)
        {
            var grid = (List<DeviceSettingsValues>)value;

            var mediaInput = new ArrayList();
            var inputMediaConfirmation = new ArrayList();
            var InputPaperConfirmations = new ArrayList();
            var inputMediaSizeHeight = new ArrayList();
            var inputMediaSizeWidth = new ArrayList();

            for (int i = 0; i < grid.Count; i++)
            {
                if (grid[i].ContainsKey(5400))
                {
                    if (grid[i].ContainsKey(5401))
                    {
                        mediaInput.Add(grid[i][5401]);
                    }

                    if (grid[i].ContainsKey(5402))
                    {
                        // Pairs the row's 5400 value with its 5402 value, both as text.
                        inputMediaConfirmation.Add(new KeyValuePair<string, string>(
                            grid[i][5400].ToString(),
                            grid[i][5402].ToString()));
                    }
                    if (grid[i].ContainsKey(5425))
                    {
                        InputPaperConfirmations.Add(new InputPaperConfirmation()
                        {
                            Cassette = grid[i][5400].ToString(),
                            Paperconfirmation = grid[i][5425].ToString()
                        });
                    }
                    if (grid[i].ContainsKey(6782))
                    {
                        // Dimension cells must be strings. A dot means inches: "11.7" is passed as
                        // inch and "297" as mm before FromUi2Be converts it.
                        var p1 = (string)grid[i][6782];
                        var typep1 = p1.IndexOf('.') != -1 ? "inch" : "mm";
                        inputMediaSizeWidth.Add(measurementConverter.FromUi2Be(typep1, p1));
                    }
                    if (grid[i].ContainsKey(6783))
                    {
                        var p2 = (string)grid[i][6783];
                        var typep2 = p2.IndexOf('.') != -1 ? "inch" : "mm";
                        inputMediaSizeHeight.Add(measurementConverter.FromUi2Be(typep2, p2));
                    }
                }
            }
            if (mediaInput.Count > 0)
            {
                result.Add(5401, mediaInput);
            }

            if (inputMediaConfirmation.Count > 0)
            {
                result.Add(5402, inputMediaConfirmation);
            }

            if (InputPaperConfirmations.Count > 0)
            {
                result.Add(5425, InputPaperConfirmations);
            }

            if (inputMediaSizeWidth.Count > 0)
            {
                result.Add(6782, inputMediaSizeWidth);
            }

            if (inputMediaSizeHeight.Count > 0)
            {
                result.Add(6783, inputMediaSizeHeight);
            }
        }
    }
}
