/*
 * Identifies a device setting by id, support id, API category, UI category and UI section, and
 * defines value equality over exactly these five fields. Merge accepts another entry only when it
 * is equal and then returns the current instance unchanged, so it checks consistency rather than
 * combining data. ToString lists the same five fields, and that text appears in the merge
 * exception.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Abstract;
using System;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public abstract class PropertyMapEntry : IMergeDeviceSettings<PropertyMapEntry>
    {
        #region Constructors

        public PropertyMapEntry(int id, int supportId, DeviceSettingsCategory apiCategory, DeviceSettingsUICategory uiCategory, DeviceSettingsUISection uiSection)
        {
            Id = id;
            SupportId = supportId;
            ApiCategory = apiCategory;
            UICategory = uiCategory;
            UISection = uiSection;
        }

        #endregion

        #region Publics
        public bool Is { get; private set; }
        public int Id { get; private set; }
        public int SupportId { get; private set; }
        public DeviceSettingsCategory ApiCategory { get; private set; }
        public DeviceSettingsUICategory UICategory { get; private set; }
        public DeviceSettingsUISection UISection { get; private set; }

        #endregion

        
        /// <summary>
        /// A null or differing mergeElement fails Equals and throws; on success the caller keeps
        /// this instance, including any subclass data it carries.
        /// </summary>
        public PropertyMapEntry Merge(PropertyMapEntry mergeElement)
        {
            if (!Equals(mergeElement))
            {
                throw new InvalidOperationException(string.Format("Can't merge current PropertyMapEntry - {0} with new {1}", this, mergeElement));
            }

            return this;
        }

        public override string ToString()
        {
            return $"Id - {Id}, SupportedId - {SupportId}, ApiCategory - {ApiCategory}, UICategory - {UICategory}, UIsection - {UISection}";
        }

        public override bool Equals(object obj)
        {
            PropertyMapEntry other = obj as PropertyMapEntry;

            if (other == null)
            {
                return false;
            }

            return ApiCategory == other.ApiCategory &&
                   Id == other.Id &&
                   SupportId == other.SupportId &&
                   UICategory == other.UICategory &&
                   UISection == other.UISection;
        }

        /// <summary>
        /// The XOR uses the same five fields as Equals, so equal entries always get equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return ApiCategory.GetHashCode() ^
                   Id.GetHashCode() ^
                   SupportId.GetHashCode() ^
                   UICategory.GetHashCode() ^
                   UISection.GetHashCode();
        }
    }
}
