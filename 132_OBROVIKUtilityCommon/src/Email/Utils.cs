using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace OBROVIK.Utility.Common.Email
{
    /// <summary>
    /// Mail templates: loading them from the resources of an assembly and filling their
    /// placeholders, written as {{KEY}}.
    /// </summary>
    public static class Utils
    {
        private static readonly Regex Placeholder = new Regex(@"\{\{\s*([A-Za-z0-9_.]+)\s*\}\}", RegexOptions.Compiled);

        /// <summary>
        /// Text (UTF-8) of the embedded resource of the assembly whose name is, or ends with, the
        /// given name ("Resources.Default.html"); empty when there is no such resource.
        /// </summary>
        public static string LoadResource(Assembly assembly, string name)
        {
            if (assembly == null || string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            var resourceName = assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n.Equals(name, StringComparison.OrdinalIgnoreCase)
                    || n.EndsWith("." + name, StringComparison.OrdinalIgnoreCase));
            if (resourceName == null)
            {
                return string.Empty;
            }

            using var stream = assembly.GetManifestResourceStream(resourceName);
            using var reader = new StreamReader(stream, Encoding.UTF8);
            return reader.ReadToEnd();
        }

        /// <summary>
        /// Replaces each placeholder {{KEY}} of the template with the text the function gives for
        /// KEY; a null text leaves an empty place.
        /// </summary>
        public static string TemplateReplace(this string template, Func<string, string> replace)
        {
            if (string.IsNullOrEmpty(template) || replace == null)
            {
                return template;
            }

            return Placeholder.Replace(template, match => replace(match.Groups[1].Value) ?? string.Empty);
        }
    }
}
