// Stand-in for the AddInTree of ICSharpCode.Core (the SharpDevelop add-in core), which no
// package registry serves. Only the member the parts call (part 111) is here. No add-in files
// are loaded: the tree holds the items that the host program's add-in file puts on the paths
// part 111 reads, the host stand-in's feature copiers (stubs/Fenvevo).
using System;
using System.Collections;
using System.Collections.Generic;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;

namespace ICSharpCode.Core
{
    /// <summary>
    /// The tree of add-in items, addressed by paths like "/Fenvevo/DeviceMultiSet/Copiers".
    /// </summary>
    public static class AddInTree
    {
        // The CSV import's wizard expects its copiers in this order: address book, user list,
        // document box.
        private static readonly Type[] Copiers = { typeof(AddressBookCopier), typeof(UserListCopier), typeof(DocumentBoxCopier) };

        private static readonly Dictionary<string, Type[]> Items = new Dictionary<string, Type[]>
        {
            { "/Fenvevo/DeviceMultiSet/Copiers/ForMste", Copiers },
            { "/Fenvevo/DeviceMultiSet/Copiers/ForMste/CSVImport", Copiers }
        };

        /// <summary>
        /// Builds the items below <paramref name="path"/> for <paramref name="caller"/>: a new
        /// object of each. A path that does not exist throws with
        /// <paramref name="throwOnNotFound"/>, otherwise gives an empty list.
        /// </summary>
        public static ArrayList BuildItems(string path, object caller, bool throwOnNotFound)
        {
            Type[] types;
            if (!Items.TryGetValue(path, out types))
            {
                if (throwOnNotFound)
                {
                    throw new InvalidOperationException($"Tree path not found: {path}");
                }

                return new ArrayList();
            }

            var items = new ArrayList();
            foreach (Type type in types)
            {
                items.Add(Activator.CreateInstance(type));
            }
            return items;
        }
    }
}
