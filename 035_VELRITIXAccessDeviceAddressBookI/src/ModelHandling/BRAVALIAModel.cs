/*
 * Holds integer settings for reading, adding, editing and deleting contacts, groups and one-touch
 * keys, plus two one-touch key flags, as a mutable property bag. Each property passes straight
 * through to its backing field, so a caller's value is stored unchanged with no range checking:
 * zero and negative values are kept as given.
 */
namespace VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling
{
    public class BRAVALIAModel
    {
        /// <summary>
        /// Contact and group operation settings start at 10 until a caller overwrites them.
        /// </summary>
        private int readContacts = 10;
        private int readGroups = 10;
        private int addContacts = 10;
        private int addGroups = 10;
        private int editContacts = 10;
        private int editGroups = 10;
        private int delContacts = 10;
        private int delGroups = 10;
        /// <summary>
        /// One-touch key operation settings start at 2, lower than the contact and group defaults.
        /// </summary>
        private int readOneTouchKeys = 2;
        private int addOneTouchKeys = 2;
        private int editOneTouchKeys = 2;
        private int delOneTouchKeys = 2;
        /// <summary>
        /// This flag starts true, while isSupportOneTouchKey below has no initializer and so starts
        /// false.
        /// </summary>
        private bool showOneTouchKeyName = true;
        private bool isSupportOneTouchKey;
        public int ReadContacts
        {
            get { return readContacts; }
            set { readContacts = value; }
        }
        public int ReadGroups
        {
            get { return readGroups; }
            set { readGroups = value; }
        }
        public int AddContacts
        {
            get { return addContacts; }
            set { addContacts = value; }
        }
        public int AddGroups
        {
            get { return addGroups; }
            set { addGroups = value; }
        }
        public int EditContacts
        {
            get { return editContacts; }
            set { editContacts = value; }
        }
        public int EditGroups
        {
            get { return editGroups; }
            set { editGroups = value; }
        }
        public int DelContacts
        {
            get { return delContacts; }
            set { delContacts = value; }
        }
        public int DelGroups
        {
            get { return delGroups; }
            set { delGroups = value; }
        }
        
        //One touch key
	    public bool IsSupportOneTouchKey
	    {
		    // The support flag is independent of the one-touch counts below: setting it false
		    // leaves their stored values untouched and readable.
		    get { return isSupportOneTouchKey;}
		    set { isSupportOneTouchKey = value;}
	    }
	    public int ReadOneTouchKeys
	    {
		    get { return readOneTouchKeys;}
		    set { readOneTouchKeys = value;}
	    }
	    public int AddOneTouchKeys
	    {
		    get { return addOneTouchKeys;}
		    set { addOneTouchKeys = value;}
	    }
	    public int EditOneTouchKeys
	    {
		    get { return editOneTouchKeys;}
		    set { editOneTouchKeys = value;}
	    }
	    public int DelOneTouchKeys
	    {
		    get { return delOneTouchKeys;}
		    set { delOneTouchKeys = value;}
	    }
        public bool ShowOneTouchKeyName
        {
            get { return showOneTouchKeyName; }
            set { showOneTouchKeyName = value; }
        }
    }
}
