/*
 * Turns the tray-grouping grid back into the device value for property 20202. That value is an
 * ArrayList holding one ArrayList of name strings per group, the same nested shape
 * TrayGroupGridExtractor reads from that property.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;
using System.Collections.Generic;
using System.Collections;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{
    class CassettesForGrouppingGridConverter : IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId => DeviceSettingsGridId.TrayGrouping;
        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get { yield return 20202; }
        }

        public Dictionary<int, object> Convert(KeyValuePair<int, object> weeklySettings)
        {
            var dict = weeklySettings.Value as IEnumerable<DeviceSettingsValues>;
            // Only exactly three groups are accepted. Any other count, or input of another type,
            // yields null.
            if (dict == null || dict.Count() != 3)
                return null;

            var results = new Dictionary<int, object>();
            var arr = new ArrayList();
            foreach (var group in dict)
            {
                var names = new ArrayList();
                foreach (var paperName in group)
                {
                    // Every entry in a group must hold a string sequence. One that does not ends
                    // the whole conversion with null, so no half-filled list is returned. Example:
                    // groups holding ["A","B"], ["C"] and nothing give [["A","B"],["C"],[]].
                    var namesStrings = paperName.Value as IEnumerable<string>;
                    if (namesStrings == null)
                        return null;
                    foreach (var n in namesStrings)
                    {
                        names.Add(n);
                    }
                }
                arr.Add(names);
            }
            results.Add(20202, arr);
            return results;
        }
    }
}
