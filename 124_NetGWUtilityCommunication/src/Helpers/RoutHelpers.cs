/*
 * Joins a base address and a route with one slash between them, then can fill braced placeholders
 * in the result using regular expressions.
 */
namespace NetGW.Utility.Communication.Helpers
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    internal static class RoutHelpers
    {
        internal static string FormatRout(string baseAddress, string route)
        {
            if (baseAddress[baseAddress.Length - 1] == '/')
            {
                return $"{baseAddress}{route}";
            }
            else
            {
                return $"{baseAddress}/{route}";
            }
        }

        internal static string FormatRoute(string baseAddress, string route, object urlParam)
        {
            string address = FormatRout(baseAddress, route);

            Regex reg = new Regex("\\{(.*?)\\}");

            // The lazy pattern matches every braced placeholder, so all get the same value:
            // "a/{x}/{y}" with 5 becomes "a/5/5".
            address = reg.Replace(address, urlParam.ToString());

            return address;
        }

        internal static string FormatRoute(string baseAddress, string route, Dictionary<string, object> urlParams)
        {
            string address = FormatRout(baseAddress, route);

            foreach (var param in urlParams)
            {
                // The key is placed unescaped in the pattern; placeholders with no matching key
                // are left as they are.
                Regex reg = new Regex($"\\{{({param.Key})\\}}");

                address = reg.Replace(address, param.Value.ToString());
            }

            return address;
        }
    }
}
