/*
 * Holds five optional LDAP-related strings for a search setting and defines a one-sided match
 * between two settings. Equals checks the argument against this instance, where a null or empty
 * property on this instance accepts any value from the other. Init registers all five property
 * names in the inherited savePropertiesNames list.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    ///  SearchSetting class
    /// </summary>
    public class SearchSetting : BaseDeviceControllerType
    {
        /// <summary>
        ///  displayName
        /// </summary>		
        private string displayName = null;

        /// <summary>
        ///  searchLdapAttribute
        /// </summary>		
        private string searchLdapAttribute = null;

        /// <summary>
        ///  returnLdapAttribute
        /// </summary>		
        private string returnLdapAttribute = null;
         
        /// <summary>
        ///  optionalDisplayName
        /// </summary>		
        private string optionalDisplayName = null;

        /// <summary>
        ///  optionalLdapAttribute
        /// </summary>		
        private string optionalLdapAttribute = null;

        /// <summary>
        ///  Gets or sets the display name
        /// </summary>
        public string DisplayName
        {
            // Each property here only passes its backing field through. All five start as null.
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        /// <summary>
        ///  Gets or sets the search ldap attribute
        /// </summary>
        public string SearchLdapAttribute
        {
            get
            {
                return searchLdapAttribute;
            }
            set
            {
                searchLdapAttribute = value;
            }
        }

        /// <summary>
        ///  Gets or sets the return ldap attribute
        /// </summary>
        public string ReturnLdapAttribute
        {
            get
            {
                return returnLdapAttribute;
            }
            set
            {
                returnLdapAttribute = value;
            }
        }

        /// <summary>
        ///  Gets or sets the OptionalDisplayName
        /// </summary>
        public string OptionalDisplayName
        {
            get
            {
                return optionalDisplayName;
            }
            set
            {
                optionalDisplayName = value;
            }
        }

        /// <summary>
        ///  Gets or sets the optional ldap attribute
        /// </summary>
        public string OptionalLdapAttribute
        {
            get
            {
                return optionalLdapAttribute;
            }
            set
            {
                optionalLdapAttribute = value;
            }
        }

        /// <summary>
        ///  Equals
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>true/false</returns>
        public override bool Equals(object obj)
        {
            // Result stays false for null and for any object that is not a SearchSetting. Derived
            // types still pass the is test.
            bool result = false;
            if (obj is SearchSetting)
            {
                SearchSetting xObj = (SearchSetting)obj;
                // Each property passes if the two strings are equal by ordinal, case-sensitive ==
                // or if this instance's value is null or empty. Only this side is a wildcard. A
                // setting with an empty DisplayName equals one whose DisplayName is "cn", but
                // making the call the other way round returns false.
                result = ((xObj.DisplayName == DisplayName || string.IsNullOrEmpty(DisplayName))
                    && (xObj.SearchLdapAttribute == SearchLdapAttribute || string.IsNullOrEmpty(SearchLdapAttribute))
                    && (xObj.ReturnLdapAttribute == ReturnLdapAttribute || string.IsNullOrEmpty(ReturnLdapAttribute))
                    && (xObj.OptionalDisplayName == OptionalDisplayName || string.IsNullOrEmpty(OptionalDisplayName))
                    && (xObj.OptionalLdapAttribute == OptionalLdapAttribute || string.IsNullOrEmpty(OptionalLdapAttribute)));
            }
            return result;
        }

        /// <summary>
        /// The entries must spell the five property names exactly, since they are plain strings.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("DisplayName");
            savePropertiesNames.Add("SearchLdapAttribute");
            savePropertiesNames.Add("ReturnLdapAttribute");
            savePropertiesNames.Add("OptionalDisplayName");
            savePropertiesNames.Add("OptionalLdapAttribute");
        }
    }
}
