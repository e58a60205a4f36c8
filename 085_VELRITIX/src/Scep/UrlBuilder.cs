/*
 * Builds request URLs by joining a base address to a relative route. When values are given, it
 * also replaces brace placeholders in the joined string using regular expressions. Both
 * substituting methods call Combine first, so a placeholder anywhere in the result, including the
 * base, can be replaced.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Scep
{
    internal static class UrlBuilder
    {
        internal static string Combine(string baseAddress, string route)
        {
            if (baseAddress[baseAddress.Length - 1] == '/')
            {
                return string.Format("{0}{1}", baseAddress, route);
            }
            return string.Format("{0}/{1}", baseAddress, route);
        }

        internal static string CombineWithValue(string baseAddress, string route, object value)
        {
            string url = Combine(baseAddress, route);
            // The lazy pattern matches each brace pair on its own, and Replace writes the same
            // text into all of them: "tasks/{taskId}/views/{viewId}" with 7 becomes
            // "tasks/7/views/7".
            Regex placeholder = new Regex("\\{(.*?)\\}");
            url = placeholder.Replace(url, value.ToString());
            return url;
        }

        internal static string CombineWithParameters(string baseAddress, string route, Dictionary<string, object> parameters)
        {
            string url = Combine(baseAddress, route);
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The doubled braces collapse under string.Format, giving the pattern \{(key)\}.
                // The key goes into the pattern unescaped, and placeholders whose name has no
                // matching key stay in the URL.
                Regex placeholder = new Regex(string.Format("\\{{({0})\\}}", parameter.Key));
                url = placeholder.Replace(url, parameter.Value.ToString());
            }
            return url;
        }
    }
}
