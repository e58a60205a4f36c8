/*
 * Builds a lookup from indexed domain names to the two authentication servers configured for each
 * domain.
 */
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class DomainListAuthServerConvertor
    {
        /// <summary>
        /// Each key is the domain name followed by its list index; for example, domains ["corp",
        /// "lab"] give the keys "corp0" and "lab1". domains must not be null.
        /// </summary>
        public static Dictionary<string, List<string>> Convert(List<string> domains, Dictionary<string, List<string>> authServers)
        {
            var result = new Dictionary<string, List<string>>();

            if (authServers != null)
            {
                for (var i = 0; i < domains.Count; i++)
                {
                    // authServers is keyed by the index as a string and must hold at least two
                    // entries for each index, or the lookup throws; only the first two entries are
                    // taken.
                    result.Add(domains[i] + i.ToString(), new List<string>{authServers[i.ToString()][0],
                        authServers[i.ToString()][1]});
                }
            }
            else
            {
                for (var i = 0; i < domains.Count; i++)
                {
                    // Without server data, each domain gets two empty strings.
                    result.Add(domains[i] + i.ToString(), new List<string> { "", "" });
                }
            }

            return result;
        }
    }
}
