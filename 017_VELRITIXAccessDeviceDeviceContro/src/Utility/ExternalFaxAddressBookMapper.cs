/*
 * Builds the same positional mapping as the general address book mapper, but for fax books with
 * the standard names External address book 5 to 8. Only the machine address book passes through
 * unchanged. Empty device names are handled differently: an enabled book with an empty name is
 * listed and converted under its standard name. A standard name given where an original name is
 * expected is accepted as it is.
 */
namespace VELRITIX.AccessDevice.DeviceController.Utility
{
    using System.Collections;
    using System.Collections.Generic;

    public sealed class ExternalFaxAddressBookMapper
    {
        public const string MachineAddressBook = "Machine address book";
        public const string ExternalBook5 = "External address book 5";
        public const string ExternalBook6 = "External address book 6";
        public const string ExternalBook7 = "External address book 7";
        public const string ExternalBook8 = "External address book 8";

        public ExternalFaxAddressBookMapper()
            : this((ArrayList)null, (ArrayList)null)
        {
        }

        private readonly List<Param> entries = new List<Param>();
        private readonly List<string> standardNames = new List<string>();
        
public ExternalFaxAddressBookMapper(ArrayList states, ArrayList names)
{
    standardNames.AddRange(new[] { ExternalBook5, ExternalBook6, ExternalBook7, ExternalBook8 });
    SetParameters(states, names);
}

        public void SetParameters(ArrayList states, ArrayList names)
        {
            entries.Clear();
            // At most four items are used, matched by position to External address book 5 to 8. A
            // state of exactly "ON" enables a book, and anything else stores a null original name.
            // Mismatched lengths or a null list leave the mapping empty.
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
            var result = new List<string>();
            foreach (var entry in entries)
            {
                // A null name marks a disabled book and is skipped. An empty name is replaced by
                // the standard name. Example: ON with "" and ON with Fax give [External address
                // book 5, Fax].
                if (entry.OriginalName != null)
                {
                    if (string.IsNullOrEmpty(entry.OriginalName))
                    {
                        result.Add(entry.StandardName);
                    }
                    else
                    {
                        result.Add(entry.OriginalName);
                    }
                }
            }
            return result;
        }

        public string ConvertToStandardName(string originalName)
        {
            string result = null;
            if (MachineAddressBook.Equals(originalName))
            {
                return originalName;
            }
            foreach (var entry in entries)
            {
                if (entry.OriginalName != null && entry.OriginalName.Equals(originalName))
                {
                    result = entry.StandardName;
                    break;
                }
            }
            // If no original name matched, a known standard name is returned unchanged, even for a
            // disabled book. So both "Fax" and "External address book 6" can yield a standard
            // name, while unknown text gives null.
            if (result == null)
            {
                foreach (var entry in entries)
                {
                    if (entry.StandardName.Equals(originalName))
                    {
                        result = originalName;
                    }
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
            foreach (var entry in entries)
            {
                // There is no break, so the last matching entry wins. A disabled book, or an
                // enabled book with an empty name, maps to the standard name itself.
                if (entry.StandardName.Equals(standardName))
                {
                    result = entry.OriginalName;
                    if (string.IsNullOrEmpty(result))
                    {
                        result = standardName;
                    }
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
