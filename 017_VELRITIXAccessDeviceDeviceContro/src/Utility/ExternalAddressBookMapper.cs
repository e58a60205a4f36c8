/*
 * Translates between the names a device gives its external address books and four fixed standard
 * names, External address book 1 to 4. SetParameters builds the mapping from two parallel lists of
 * on/off states and device names. The two Convert methods look names up in either direction. The
 * machine and departmental address book names pass through both conversions unchanged, and each
 * SetParameters call replaces the whole mapping.
 */
namespace VELRITIX.AccessDevice.DeviceController.Utility
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class ExternalAddressBookMapper
    {
        public const string MachineAddressBook = "Machine address book";
        public const string IndividualAddressBook = "Departmental address book";
        public const string ExternalBook1 = "External address book 1";
        public const string ExternalBook2 = "External address book 2";
        public const string ExternalBook3 = "External address book 3";
        public const string ExternalBook4 = "External address book 4";

        /// <summary>
        /// Starts with an empty mapping.
        /// </summary>
        public ExternalAddressBookMapper()
            : this((ArrayList)null, (ArrayList)null)
        {
        }

        private readonly List<Param> entries = new List<Param>();
        private readonly List<string> standardNames = new List<string>();
        
/// <summary>
/// standardNames must be filled before SetParameters runs, because SetParameters indexes it by
/// position.
/// </summary>
public ExternalAddressBookMapper(ArrayList states, ArrayList names)
{
    standardNames.AddRange(new[] { ExternalBook1, ExternalBook2, ExternalBook3, ExternalBook4 });
    SetParameters(states, names);
}

        public void SetParameters(ArrayList states, ArrayList names)
        {
            // Position i gets the i-th standard name, so the lists may hold at most four items.
            // Mismatched lengths or a null list leave the mapping empty. A null item is skipped
            // but still uses up its position. A book counts as enabled only when its state's text
            // is exactly "ON"; otherwise its original name is null. Example: states [ON, OFF] and
            // names [Sales, Legal] give (External address book 1, Sales) and (External address
            // book 2, null).
            entries.Clear();
            if (states != null && names != null && states.Count == names.Count)
            {
                for (var i = 0; i < states.Count; i++)
                {
                    if (states[i] != null && names[i] != null)
                    {
                        var entry = new Param();
                        entry.StandardName = standardNames[i];
                        entry.OriginalName = states[i].ToString().Equals("ON") ? names[i].ToString() : null;
                        entries.Add(entry);
                    }
                }
            }
        }

        public List<string> GetEnabledExternalAddressBookOriginalNames()
        {
            // Leaves out disabled books and enabled books with an empty name, keeping list order.
            return entries
                .Select(entry => entry.OriginalName)
                .Where(name => !string.IsNullOrEmpty(name))
                .ToList();
        }

        public string ConvertToStandardName(string originalName)
        {
            string result = null;
            if (MachineAddressBook.Equals(originalName))
            {
                return originalName;
            }
            if (IndividualAddressBook.Equals(originalName))
            {
                return originalName;
            }
            // The first enabled entry with a matching name wins. Unknown or disabled names give
            // null.
            foreach (var entry in entries)
            {
                if (entry.OriginalName != null && entry.OriginalName.Equals(originalName))
                {
                    result = entry.StandardName;
                    break;
                }
            }
            return result;
        }

        public string ConvertToOriginalName(string standardName)
        {
            string result = null;
            if (MachineAddressBook.Equals(standardName))
            {
                return standardName;
            }
            if (IndividualAddressBook.Equals(standardName))
            {
                return standardName;
            }
            foreach (var entry in entries)
            {
                // The result is null when that book is disabled or the standard name is unknown.
                if (entry.StandardName.Equals(standardName))
                {
                    result = entry.OriginalName;
                    break;
                }
            }
            return result;
        }

        private sealed class Param
        {
            private string standardName, originalName;

            public string StandardName
            {
                get => standardName;
                set => standardName = value;
            }

            public string OriginalName
            {
                get => originalName;
                set => originalName = value;
            }
        }
    }
}
