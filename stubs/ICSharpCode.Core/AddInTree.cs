// Stand-in for the AddInTree of ICSharpCode.Core (the SharpDevelop add-in core), which no
// package registry serves. Only the member the parts call (part 111) is here. No add-in files
// are loaded, so the tree has no nodes.
using System;
using System.Collections;

namespace ICSharpCode.Core
{
    /// <summary>
    /// The tree of add-in items, addressed by paths like "/Fenvevo/DeviceMultiSet/Copiers".
    /// </summary>
    public static class AddInTree
    {
        /// <summary>
        /// Builds the items below <paramref name="path"/> for <paramref name="caller"/>. No add-ins
        /// are loaded, so no path exists: with <paramref name="throwOnNotFound"/> this throws,
        /// otherwise the list is empty.
        /// </summary>
        public static ArrayList BuildItems(string path, object caller, bool throwOnNotFound)
        {
            if (throwOnNotFound)
            {
                throw new InvalidOperationException($"Tree path not found: {path}");
            }

            return new ArrayList();
        }
    }
}
