using System.Collections.Generic;

namespace MSTE.MultisetTemplateEditor
{
    /// <summary>
    /// A tool the multiset template editor host can start: it is checked for a device address and
    /// its arguments, then launched with them.
    /// </summary>
    public interface IMsteLauncher
    {
        string Name { get; set; }

        /// <summary>The localized name, or null to show <see cref="Name"/>.</summary>
        string TranslatedName { get; }

        bool Supported(string address);

        /// <summary>Null when the arguments are valid, otherwise the reason.</summary>
        string ValidateParam(Dictionary<string, string[]> args);

        /// <summary>Runs the tool; null on success, otherwise an error text.</summary>
        string Launch(Dictionary<string, string[]> args);
    }
}
