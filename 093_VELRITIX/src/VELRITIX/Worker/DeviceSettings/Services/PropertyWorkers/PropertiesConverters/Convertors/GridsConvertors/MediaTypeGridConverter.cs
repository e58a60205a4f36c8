/*
 * Converts a device's media-type grid between rows of DeviceSettingsValues and lists of
 * media/value pairs. GetGridValues builds one row per supported media from the GridKey property,
 * attaching custom names found by GetActualNames. GetUpdatedGridValues then merges a device list
 * for one property key into those rows, converting weights with mediaWeightConvertor and names
 * with the custom-name property's own converter. SetGridValues turns the rows back into pair
 * lists. Properties must be assigned before any call, and mediaWeightConvertor keeps its
 * GLogicType between calls, set either by GetLogicType or by a bare int in an update list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors
{
    public class MediaTypeGridConverter
    {

        /// <summary>
        /// The logger is resolved from the IoC container only on the first GetLogger call.
        /// </summary>
        readonly Lazy<ILogger<MediaTypeGridConverter>> _logger = IoC.Instance().GetLazy<ILogger<MediaTypeGridConverter>>();
        private ILogger<MediaTypeGridConverter> GetLogger()
            => _logger.Value;
        /// <summary>
        /// Setting metadata keyed by property id; every public method reads it, so it must be set
        /// first.
        /// </summary>
        public Dictionary<int, DeviceCommonSettingInfo> Properties { set; get; }

        /// <summary>
        /// Shared by GetUpdatedGridValues, SetGridValues and GetLogicType, so its GLogicType state
        /// carries across those calls.
        /// </summary>
        private readonly MediaWeightConverter mediaWeightConvertor = new MediaWeightConverter();
        private const int GridKey = 5500;

        private const int MaxWeightRangeKey = 5501;
        private const int CustomMediaNameKey = 5503;

        /// <summary>
        /// Positions in mediaProperties: 0 is GridKey, which rows use as the media-type column; 1
        /// is MaxWeightRangeKey, 2 is CustomMediaNameKey and 3 is 55000001, the column holding a
        /// media's actual custom name.
        /// </summary>
        private const int MediaTypeIndex = 0;
        private const int ActualCustomNameIndex = 3;
        private const int MaxWeightRangeIndex = 1;
        private const int CustomMediaNameIndex = 2;


        /// <summary>
        /// The order must match the index constants above. GetUpdatedGridValues also uses the
        /// position of propKey in this list to choose which row column to write.
        /// </summary>
        private readonly List<int> mediaProperties = new List<int>{
            GridKey,
            MaxWeightRangeKey,
            CustomMediaNameKey,
            55000001
        };

        public MediaTypeGridConverter()
        {
        }


        /// <summary>
        /// Returns an empty list when GridKey is not in Properties or has no supported parameters.
        /// </summary>
        public object GetGridValues(object value)
        {
            List<DeviceSettingsValues> result = new List<DeviceSettingsValues>();

            if (Properties.ContainsKey(GridKey))
            {

                List<string> supportedMedias =
                    Properties[GridKey]?.SupportedParameters?.ToList();

                // For example, a value of three entries whose first two are ["CUSTOM1", "A4"] and
                // ["My paper", "x"] yields {"CUSTOM1": "My paper"}, because only names containing
                // CUSTOM, ignoring case, are kept.
                Dictionary<string, string> actualMediaCustomNames =
                    GetActualNames(value);

                for (int i = 0; supportedMedias != null && i < supportedMedias.Count; i++)
                {
                    DeviceSettingsValues item = new DeviceSettingsValues()
                    {
                        { mediaProperties[MediaTypeIndex], supportedMedias[i] }
                    };

                    // Null here means GetActualNames failed, and rows are then built without
                    // custom names.
                    if (actualMediaCustomNames != null && actualMediaCustomNames.TryGetValue(supportedMedias[i], out string custName))
                    {
                        item.Add(mediaProperties[ActualCustomNameIndex], custName);
                    }

                    result.Add(item);
                }
            }

            return result;
        }

        public object GetUpdatedGridValues(object value, object valueToAdd, int propKey)
        {
            // value must be the row list produced by GetGridValues or by an earlier update.
            List<DeviceSettingsValues> result = (List<DeviceSettingsValues>)value;
            List<DeviceSettingsValues> resultCopy = new List<DeviceSettingsValues>(result);
            ArrayList newValue = valueToAdd as ArrayList;
            // A propKey not in mediaProperties returns the input list unchanged.
            int index = mediaProperties.FindIndex(x => x == propKey);

            if (index == -1)
            {
                return result;
            }

            for (int i = 0; newValue != null && i < newValue.Count; i++)
            {
                ArrayList media = newValue[i] as ArrayList;

                // Entries that are not lists of at least two items are skipped. A bare int among
                // them sets the weight converter's GLogicType, but only while it is still 0.
                if ((media == null) || (media.Count <= 1))
                {
                    if (mediaWeightConvertor.GLogicType == 0 && newValue[i] is int)
                        mediaWeightConvertor.GLogicType = (int)newValue[i];
                    continue;
                }

                // The first item of a pair names the media; null becomes an empty string.
                string currentMedia = (string)media[0] ?? "";

                // The second item is kept raw unless propKey is one of the two converted keys and
                // the item has the expected type.
                object weightValue = media[1];
                switch (propKey)
                {
                    case MaxWeightRangeKey:

                        if (media[1] is int)
                        {
                            weightValue = ((ConverterInfo)mediaWeightConvertor).MsteToUi((int)media[1], (byte)0);
                        }
                        break;
                    case CustomMediaNameKey:

                        if (media[1] is string)
                        {
                            string nameValue = (string)media[1] ?? "";
                            weightValue = Properties[mediaProperties[CustomMediaNameIndex]].PropertyInfo.Converter.MsteToUi(nameValue, (byte)0);
                        }
                        break;
                }

                // Looks for the row whose media-type column equals this media. For example, with
                // propKey 5501 and ["Plain", 120], the "Plain" row's 5501 column gets
                // MsteToUi(120). If no such row exists, a new row holding only the media and this
                // column is appended.
                int ind = resultCopy.FindIndex(m => m.ContainsKey(mediaProperties[MediaTypeIndex]) && (string)m[mediaProperties[MediaTypeIndex]] == currentMedia);
                if (ind != -1)
                {
                    resultCopy[ind][mediaProperties[index]] = weightValue;
                }
                else
                {
                    resultCopy.Add(new DeviceSettingsValues()
                    {
                        [mediaProperties[MediaTypeIndex]] = currentMedia,
                        [mediaProperties[index]] = weightValue
                    });
                }
            }

            return resultCopy;
        }

        /// <summary>
        /// The reverse of GetGridValues and GetUpdatedGridValues. Only rows that have the
        /// media-type column contribute, and a key is added to result only if at least one pair was
        /// collected. Dictionary.Add throws if result already holds that key.
        /// </summary>
        public void SetGridValues(ref Dictionary<int, object> result, object value)
        {
            List<DeviceSettingsValues> resultGridValue = (List<DeviceSettingsValues>)value;

            ArrayList limits = new ArrayList();
            ArrayList customNames = new ArrayList();

            for (int i = 0; i < resultGridValue.Count; i++)
            {

                if (resultGridValue[i].ContainsKey(GridKey))
                {
                    if (resultGridValue[i].ContainsKey(MaxWeightRangeKey))
                    {
                        // The weight is converted back through UiToMste, and the result is cast to
                        // int.
                        limits.Add(new ArrayList()
                        {
                            (string)resultGridValue[i][GridKey],
                            (int)((ConverterInfo)mediaWeightConvertor).UiToMste(resultGridValue[i][MaxWeightRangeKey])
                        });
                    }
                    if (resultGridValue[i].ContainsKey(CustomMediaNameKey))
                    {
                        customNames.Add(new ArrayList()
                        {
                            (string)resultGridValue[i][GridKey],
                            (string)Properties[mediaProperties[CustomMediaNameIndex]].PropertyInfo.Converter.UiToMste(resultGridValue[i][CustomMediaNameKey])
                        });
                    }
                }
            }

            if (limits.Count > 0)
            {
                result.Add(MaxWeightRangeKey, limits);
            }
            if (customNames.Count > 0)
            {
                result.Add(CustomMediaNameKey, customNames);
            }
        }

        /// <summary>
        /// Passes the supported parameters of MaxWeightRangeKey to the weight converter. The
        /// Properties indexer requires that key to be present.
        /// </summary>
        public void GetLogicType()
        {
            List<string> supportedMedias =
                    Properties[MaxWeightRangeKey]?.SupportedParameters?.ToList();

            mediaWeightConvertor.GetLogicType(supportedMedias);
        }

        /// <summary>
        /// Expects an ArrayList of exactly three entries, pairing names in entry 0 with actual
        /// names in entry 1 by position. Any other shape, or lists of unequal length, gives an
        /// empty dictionary.
        /// </summary>
        private Dictionary<string, string> GetActualNames(object value)
        {
            try
            {
                Dictionary<string, string> actualNames = new Dictionary<string, string>();

                if (value is ArrayList actualValues && actualValues.Count == 3)
                {
                    ArrayList supportedNames = actualValues[0] as ArrayList;
                    ArrayList actualMediaNames = actualValues[1] as ArrayList;

                    if (supportedNames != null && actualMediaNames != null
                        && supportedNames.Count == actualMediaNames.Count)
                    {
                        for (int i = 0; i < supportedNames.Count; i++)
                        {
                            string currCommand = (string)supportedNames[i];
                            if (currCommand.ToUpper().Contains("CUSTOM")
                                    && actualMediaNames[i] != null)
                            {
                                actualNames.Add(currCommand, (string)actualMediaNames[i]);
                            }
                        }
                    }
                }

                return actualNames;
            }
            catch (Exception e)
            {
                GetLogger().LogError($"GetActualNames(). Could not get custom actual names. Exception: {e}");
                return null;
            }
        }
    }
}
