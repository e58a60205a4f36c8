/*
 * Turns the media-input grid into the device value for property 5402. That value is a list of
 * (model id, media type name) pairs, one per row, taken from each row's 5400 and 5402 entries.
 * Null or empty input yields null.
 */
using System.Linq;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using  VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{
    class CassettesMediaTypeGridConverter : IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId => DeviceSettingsGridId.MediaInput;
        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get { yield return 5402; }
        }

        public Dictionary<int, object> Convert(KeyValuePair<int, object> settings)
        {
            var dict = settings.Value as IEnumerable<DeviceSettingsValues>;
            if (dict == null || !dict.Any())
                return null;

            var results = new Dictionary<int, object>();
            var names = new List<KeyValuePair<string, string>>();
            foreach (var s in dict)
            {
                // Each row is read as a Dictionary<int, object>, so keys 5400 and 5402 must both
                // be present, since its indexer throws for a missing key. A value that is not a
                // string becomes null in the pair.
                var d = (Dictionary<int,object>) s;
                string modelId = d[5400] as string;
                string typeName = d[5402] as string;
                names.Add(new KeyValuePair<string, string>(modelId,typeName));
            }
            results.Add(5402, names);
            return results;
        }
    }
}
