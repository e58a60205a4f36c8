/*
 * Turns the paper-confirmation grid into the device value for property 5425. Each row becomes one
 * InputPaperConfirmation that pairs its cassette (key 5400) with its confirmation state (key
 * 5425). Null or empty input yields null.
 */
using System.Linq;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{
    internal class CassettesPaperConfirmationGridConverter : IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId => DeviceSettingsGridId.CassettesPaperConfirmation;
        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get { yield return 5425; }
        }

        public Dictionary<int, object> Convert(KeyValuePair<int, object> settings)
        {
            var dict = settings.Value as IEnumerable<DeviceSettingsValues>;
            if (dict == null || !dict.Any())
                return null;

            var results = new Dictionary<int, object>();
            var names = new List<InputPaperConfirmation>();
            // Values that are not strings become null fields rather than stopping the loop.
            foreach (var s in dict)
            {
                string cassetteModel = s[5400] as string;
                string confirmationState = s[5425] as string;
                var confirm = new InputPaperConfirmation { Cassette = cassetteModel, Paperconfirmation = confirmationState };
                names.Add(confirm);
            }
            // Only key 5425 is written, matching the single id that DeviceControllerPropertyIds
            // yields.
            results.Add(5425, names);
            return results;
        }
    }
}
