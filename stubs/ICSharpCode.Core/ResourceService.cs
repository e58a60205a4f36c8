// Stand-in for the ResourceService of ICSharpCode.Core (the SharpDevelop add-in core), which no
// package registry serves. Only the members the parts call (part 111) are here.
using System.Collections.Generic;
using System.Resources;

namespace ICSharpCode.Core
{
    /// <summary>
    /// Keeps the string tables that resource keys are resolved from.
    /// </summary>
    public static class ResourceService
    {
        private static readonly List<ResourceManager> NeutralStrings = new List<ResourceManager>();

        /// <summary>
        /// Registers a string table of the neutral (default) culture.
        /// </summary>
        public static void RegisterNeutralStrings(ResourceManager stringManager)
        {
            lock (NeutralStrings)
            {
                NeutralStrings.Add(stringManager);
            }
        }

        /// <summary>
        /// The string <paramref name="name"/> of the first registered table that holds it, in the
        /// UI culture; null when none does.
        /// </summary>
        public static string GetString(string name)
        {
            lock (NeutralStrings)
            {
                foreach (ResourceManager manager in NeutralStrings)
                {
                    string value = manager.GetString(name);
                    if (value != null)
                    {
                        return value;
                    }
                }
            }

            return null;
        }
    }
}
