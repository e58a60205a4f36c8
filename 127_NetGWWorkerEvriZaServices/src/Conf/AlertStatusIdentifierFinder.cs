/*
 * Extension lookups that map a current device alert onto a configured status-identifier entry, one
 * lookup for each of the two bag types the loader produces.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using System.Collections.Concurrent;
using System.Linq;

namespace NetGW.Worker.EvriZa.Services.Conf
{
    internal static class AlertStatusIdentifierFinder
    {
        internal static AlertStatusIdentifierModel Find(this ConcurrentBag<AlertStatusIdentifierModel> identifiers, CurrentDeviceAlert alert, bool? isColorModel)
        {
            var result = identifiers.Where(o =>
            {
                // An entry matches when severity, group, training level and code are equal, and
                // when group index and location are either equal or wildcarded by AnyGroupIndex
                // and AnyLocation.
                if (o.SeverityLevel == (int)alert.SeverityLevel &&
                    o.Group == (int)alert.Group &&
                    (o.AnyGroupIndex || o.GroupIndex == alert.GroupIndex) &&
                    (o.AnyLocation || o.Location == alert.Location) &&
                    o.TrainingLevel == (int)alert.TrainingLevel &&
                    o.Code == (int)alert.Code)
                {
                    return true;
                }

                return false;
            });

            // The colour flag only breaks ties. With several matches and none whose
            // ColorModelAlert equals the flag, the result is null even though matches exist.
            if (result.Count() > 1 && isColorModel.HasValue)
            {
                return result.FirstOrDefault(o => o.ColorModelAlert == isColorModel.Value);
            }

            return result.FirstOrDefault();
        }

        internal static AlertStatusIdentifierCompetitorModel Find(this ConcurrentBag<AlertStatusIdentifierCompetitorModel> identifiers, CurrentDeviceAlert alert)
        {

            // Only the code is compared; among duplicate codes, the bag's enumeration order
            // decides which one is returned.
            return identifiers.FirstOrDefault(o => o.Code == (int)alert.Code);
        }
    }
}
