namespace VELRITIX.AccessDevice.AddressBookController.ModelHandling
{
    /// <summary>
    /// These defaults apply only when the device has no bravalia-list element; once it is present,
    /// missing attributes read as 0 or false.
    /// </summary>
    public class BRAVALIAModel
    {
        public int ReadContacts { get; set; } = 10;
        public int ReadGroups { get; set; } = 10;
        public int AddContacts { get; set; } = 10;
        public int AddGroups { get; set; } = 10;
        public int EditContacts { get; set; } = 10;
        public int EditGroups { get; set; } = 10;
        public int DelContacts { get; set; } = 10;
        public int DelGroups { get; set; } = 10;
        public bool IsSupportOneTouchKey { get; set; }
        public int ReadOneTouchKeys { get; set; } = 2;
        public int AddOneTouchKeys { get; set; } = 2;
        public int EditOneTouchKeys { get; set; } = 2;
        public int DelOneTouchKeys { get; set; } = 2;
        public bool ShowOneTouchKeyName { get; set; } = true;
    }
}
