// Stand-in for the ResourceService of ICSharpCode.Core (the SharpDevelop add-in core), which no
// package registry serves. Only the member the parts call (part 111) is here.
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
    }
}
